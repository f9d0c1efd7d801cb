using System.Diagnostics.CodeAnalysis;
using MvvmCross.Forms.Presenters.Attributes;
using VisualStimulation.Core.Models.InAppPurchase;
using VisualStimulation.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, NoHistory = true)]
    public partial class InAppPurchasesPage
    {
        /// <summary>
        /// Initializes the in application purchases page.
        /// </summary>
        [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
        public InAppPurchasesPage()
        {
            // Builds the XAML tree, including the product list and its templates.
            this.InitializeComponent();
        }

        private void OnAppPurchaseSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The cast yields null when the event fires for the deselection below, so the
            // re-entrant call exits at the null check without opening a preview.
            var selectedAppProduct = e.SelectedItem as InAppProduct;

            //As this is not selection but a list it should be reset
            //ListView has no setting currently to disable selection visual
            ((ListView)sender).SelectedItem = null;

            // A null item also arrives when the list is tapped empty; no preview is opened then.
            if (ViewModel == null || selectedAppProduct == null)
            {
                return;
            }

            (ViewModel as InAppPurchasesViewModel)?.ShowPreviewPage(selectedAppProduct);
        }
    }
}
