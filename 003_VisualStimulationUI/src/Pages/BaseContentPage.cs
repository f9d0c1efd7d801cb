/*
 * Base class for content pages: on iOS it turns on the safe-area inset for any page that isn't a
 * MasterPage, and on each appearance it sets the title from the view model's page name.
 */
using System.Diagnostics.CodeAnalysis;

using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.PlatformConfiguration;

using MvvmCross.Forms.Views;

using VisualStimulation.Core.ViewModels;
using VisualStimulation.Core.ViewModels.Interfaces;
using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.UI.Pages
{
    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    public class BaseContentPage : MvxContentPage
    {
        #region Constructor

        public BaseContentPage()
        {
            // The check uses the runtime type, so subclasses of MasterPage also skip the safe-area
            // setting.
            if (!(this is MasterPage))
                On<iOS>().SetUseSafeArea(true);
        }

        #endregion
        #region Protected Properties

        /// <summary>
        /// The as cast gives null instead of throwing when the view model is missing or of another
        /// type.
        /// </summary>
        protected IBaseViewModel BaseViewModel => ViewModel as IBaseViewModel;

        #endregion
        #region Base Overrides

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The title stays null whenever the view model isn't an IBaseViewModel.
            Title = BaseViewModel?.PageName;
        }

        #endregion
    }
}
