/*
 * Shows the thumbnails of one in-app product. During `Initialize` it sets a translated page name
 * and checks the product id from the navigation parameter. It then shows a loading dialog while
 * blob storage returns thumbnail URIs. Those URIs are copied into an observable collection that
 * the view binds to.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Navigation;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Services.Interfaces;
using Xamarin.Forms.Internals;

namespace VisualStimulation.Core.ViewModels
{
    public class InAppProductPreviewViewModel : BaseViewModel<InAppProductNavParams>
    {
        private readonly IBlobStorageService blobStorageService;
        private readonly IUserDialogs userDialogs;

        /// <summary>
        /// The collection instance never changes. Bound views update on each `Clear` and `Add`.
        /// </summary>
        public ObservableCollection<string> Thumbnails { get; } = new ObservableCollection<string>();

        public InAppProductPreviewViewModel(IMvxNavigationService navigationService, IUserDialogs userDialogs,
            IBlobStorageService blobStorageService, ITranslateService translateService)
            : base(navigationService, translateService)
        {
            this.userDialogs = userDialogs;
            this.blobStorageService = blobStorageService;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // This view model uses the base constructor without a page name, so the name is set
            // here and is not upper-cased.
            PageName = TranslateService.Translate(Strings.InAppProductPreview);

            await LoadData();
        }

        private async Task LoadData()
        {
            // A null parameter or an empty id shows an alert and returns. In that case no dialog
            // is opened and the thumbnails are left untouched.
            if (string.IsNullOrEmpty(Parameter?.InAppProductId))
            {
                await userDialogs.AlertAsync(TranslateService.Translate(Strings.ProductIdNotSpecified));
                return;
            }


            var loadingDialog =
                userDialogs.Loading(TranslateService.Translate(Strings.RetrievingThumbnails));

            // The list is cleared before fetching, so a repeated load does not append duplicates.
            // If the fetch throws, the list stays empty and the exception propagates.
            Thumbnails.Clear();
            try
            {
                (await blobStorageService.RetrieveInAppProductThumbnailUris(Parameter?.InAppProductId)).ForEach(t =>
                {
                    Thumbnails.Add(t);
                });
            }
            finally
            {
                // Runs on both success and failure, so the loading dialog never stays open after
                // the fetch ends.
                loadingDialog?.Hide();
            }
        }
    }
}
