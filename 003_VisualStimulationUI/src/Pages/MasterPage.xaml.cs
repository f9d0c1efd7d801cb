/*
 * Drawer page of a master-detail layout that keeps the drawer's open state in step with a drawer
 * service and the view model. While shown, it forwards the parent page's IsPresented changes to
 * the drawer service and toggles the drawer when the view model reports an IsNavigating change.
 * Handlers added in OnAppearing are removed in OnDisappearing, so repeated appearances don't stack
 * subscriptions. On first launch the drawer opens once and the stored flag is cleared.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Services.Interfaces;
using VisualStimulation.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Master, WrapInNavigationPage = false, NoHistory = true, Icon = Constants.Resources.Images.HamburgerMenuIcon)]
    public partial class MasterPage : BaseContentPage
    {
        private readonly IDrawerService drawerService = Mvx.IoCProvider.Resolve<IDrawerService>();
        private readonly IPreferencesService preferenceService = Mvx.IoCProvider.Resolve<IPreferencesService>();
        
        public MasterPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (ViewModel is MasterViewModel masterViewModel)
            {
                masterViewModel.PropertyChanged += HandleViewModelPropertyChanged;
            }

            if (Parent is MasterDetailPage masterPage)
            {
                masterPage.PropertyChanged += HandleMasterPagePropertyChanged;

                // A missing key defaults to true, so it counts as a first launch. If the service
                // resolved to null, the comparison is false and the block is skipped.
                if (preferenceService?.GetBoolean(Constants.PreferencesKeys.FirstTimeAppLaunch, true) == true)
                {
                    masterPage.IsPresented = true;
                    // Clearing the flag stops later appearances from reopening the drawer.
                    preferenceService.SetBoolean(Constants.PreferencesKeys.FirstTimeAppLaunch, false);
                }
            }
        }

        protected override void OnDisappearing()
        {
            if (ViewModel is MasterViewModel masterViewModel)
            {
                masterViewModel.PropertyChanged -= HandleViewModelPropertyChanged;
            }
            if (Parent is MasterDetailPage masterPage)
            {
                masterPage.PropertyChanged -= HandleMasterPagePropertyChanged;
            }

            base.OnDisappearing();
        }

        private void HandleMasterPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MasterDetailPage.IsPresented))
            {
                if (sender is MasterDetailPage masterPage)
                {
                    drawerService?.UpdateIsPresented(masterPage.IsPresented);
                }
            }
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MasterViewModel.IsNavigating))
            {
                if (Parent is MasterDetailPage masterPage)
                {
                    // Any IsNavigating change flips the drawer rather than copying the property's
                    // value; for example, an open drawer closes. This assignment also raises
                    // IsPresented, which HandleMasterPagePropertyChanged passes to the drawer
                    // service.
                    masterPage.IsPresented = !masterPage.IsPresented;
                }
            }
        }
    }
}
