/*
 * Shows the settings as the detail pane of a master-detail layout, with NoHistory set, and passes
 * a control's value changes to the settings view model.
 */
using MvvmCross.Forms.Presenters.Attributes;
using VisualStimulation.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, NoHistory = true)]
    public partial class SettingsPage : BaseContentPage
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value is truncated to an int, so 2.7 becomes 2; if the ViewModel is not a
        /// SettingsViewModel, nothing is called.
        /// </summary>
        private void SlideAppearanceTimeChanged(object sender, ValueChangedEventArgs e)
        {
            (ViewModel as SettingsViewModel)?.SlideAppearanceTimeChange((int) e.NewValue);
        }
    }
}
