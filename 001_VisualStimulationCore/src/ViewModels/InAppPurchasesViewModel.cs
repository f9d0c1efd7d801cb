/*
 * Runs the "get more" store page for in-app products. Initialize and the pull-to-refresh command
 * both call LoadInAppProducts. It reads product ids from blob storage, fetches their details from
 * the billing service, and builds one InAppProduct per id whose buy, download and preview
 * callbacks call back into this view model. It then marks products that appear in the platform's
 * purchase history as bought. PurchaseProduct checks that history again before buying, and after a
 * completed purchase it passes its own loading dialog to the shared image-download path. That path
 * confirms large downloads, saves the images, and records the bought list and a per-product
 * downloaded flag in preferences.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Plugin.InAppBilling.Abstractions;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Models;
using VisualStimulation.Core.Models.InAppPurchase;
using VisualStimulation.Core.Models.Navigation;
using VisualStimulation.Core.Models.Results;
using VisualStimulation.Core.Services.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VisualStimulation.Core.ViewModels
{
    public class InAppPurchasesViewModel : BaseViewModel<EmptyNavParameters>
    {
        readonly IBlobStorageService blobStorageService;
        readonly IDiagnosticsService diagnosticsService;
        readonly IInAppPurchaseService inAppPurchaseService;
        readonly IPreferencesService preferencesService;
        readonly IUserDialogs userDialogs;

        bool isRefreshing;
        /// <summary>
        /// Created up front so LoadInAppProducts can Clear and Add before anything assigns the
        /// property; the setter replaces the whole collection instance.
        /// </summary>
        ObservableCollection<InAppProduct> inAppProducts = new ObservableCollection<InAppProduct>();
        ICommand refreshCommand;

        public InAppPurchasesViewModel(
            IMvxNavigationService navigationService,
            IUserDialogs userDialogs,
            IInAppPurchaseService inAppPurchaseService,
            IBlobStorageService blobStorageService,
            IPreferencesService preferencesService,
            IDiagnosticsService diagnosticsService,
            ITranslateService translateService) :
            base(navigationService, translateService)
        {
            this.userDialogs = userDialogs;
            this.inAppPurchaseService = inAppPurchaseService;
            this.blobStorageService = blobStorageService;
            this.preferencesService = preferencesService;
            this.diagnosticsService = diagnosticsService;
        }

        public ObservableCollection<InAppProduct> InAppProducts
        {
            get => inAppProducts;
            set => SetProperty(ref inAppProducts, value);
        }

        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }

        public ICommand RefreshCommand
        {
            get
            {
                // Created on first access and reused afterwards, so the view always binds to the
                // same command.
                return refreshCommand ??
                       (refreshCommand = new MvxCommand(HandleRefreshCommand));
            }
        }

        /// <summary>
        /// Called through each product's DownloadCommandCallback, typically to retry a download
        /// that was postponed at purchase time. The dialog opens with the size message because the
        /// size is queried before the title is changed. IsDownloaded takes the outcome, so
        /// declining or failing sets it to false.
        /// </summary>
        public async Task DownloadImagesForProduct(InAppProduct inAppProduct)
        {
            IProgressDialog loadingDialog = userDialogs.Loading(
                TranslateService.Translate(Strings.RetrievingProductImagesSize),
                null,
                null,
                true);

            bool isDownloadComplete = await TryHandlingProductImagesDownload(inAppProduct, loadingDialog);

            inAppProduct.IsDownloaded = isDownloadComplete;
            loadingDialog?.Hide();
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            PageName = TranslateService.Translate(Strings.Navigation.GetMorePageName);
            await LoadInAppProducts();
        }

        public async Task LoadInAppProducts()
        {
            // In case of pull to refresh we will not display the loading dialog
            // otherwise both of the them would be active and cause graphical issues
            IProgressDialog loadingDialog = null;
            // IsRefreshing is true while a pull-to-refresh is in progress, and
            // HandleRefreshCommand clears it afterwards, so loadingDialog stays null on that path.
            if (IsRefreshing == false)
            {
                loadingDialog = userDialogs.Loading(
                    TranslateService.Translate(Strings.RetrievingInAppProducts),
                    null,
                    null,
                    true);
            }

            // A null result and an empty list are handled the same way: an alert is shown and the
            // method returns without touching the products already listed.
            string[] productIds = (await blobStorageService.RetrieveInAppPurchaseProducts())?.ToArray();
            if (productIds == null || productIds.Any() == false)
            {
                loadingDialog?.Hide();
                await userDialogs.AlertAsync(TranslateService.Translate(Strings.UnableToRetrieveInAppPurchaseProducts),
                    TranslateService.Translate(Strings.ErrorDialogTitle));
                return;
            }

            var productsInfoRes = await inAppPurchaseService.RetrieveProductsInformation(productIds);

            if (productsInfoRes.IsSuccess)
            {
                // The list is cleared only after a successful fetch, so a failure leaves the
                // previously shown products in place.
                InAppProducts.Clear();
                // Keyed by ProductId so purchases can be matched by id. A repeated id in the
                // result overwrites the earlier entry instead of throwing.
                var inAppProductsDict = new Dictionary<string, InAppProduct>();

                // Add the retrieved products
                foreach (InAppBillingProduct product in productsInfoRes.Result)
                {
                    // The callbacks capture this view model, so each product's buy, download and
                    // preview commands go through PurchaseProduct, DownloadImagesForProduct and
                    // ShowPreviewPage.
                    inAppProductsDict[product.ProductId] = new InAppProduct
                    {
                        ProductId = product.ProductId,
                        Name = product.Name,
                        Description = product.Description,
                        MicroPrice = product.MicrosPrice,
                        LocalizedPrice = product.LocalizedPrice,
                        Currency = product.CurrencyCode,
                        BuyCommandCallback = async inAppProduct => await PurchaseProduct(inAppProduct),
                        DownloadCommandCallback = async inAppProduct => await DownloadImagesForProduct(inAppProduct),
                        PreviewCommandCallback = async inAppProduct => await ShowPreviewPage(inAppProduct)
                    };
                }

                // Modify some products to have bought status if they were already purchased
                ResultInAppBillingGeneric<IEnumerable<InAppBillingPurchase>> purchasesRes = await inAppPurchaseService.RetrievePurchases();
                // The 'is true' pattern treats a null Result like an empty one, so neither case
                // throws.
                if (purchasesRes.IsSuccess && purchasesRes.Result?.Any() is true)
                {
                    foreach (InAppBillingPurchase purchase in purchasesRes.Result)
                    {
                        // Purchases whose id is not among the listed products are ignored.
                        if (inAppProductsDict.TryGetValue(purchase.ProductId, out InAppProduct inAppProduct))
                        {
                            // Rewrites the stored bought list from the platform history, so every
                            // owned product shown here is on it even if it was never saved
                            // locally.
                            EnsureProductIsOnTheBoughtProductsList(inAppProduct);

                            inAppProduct.IsBought = true;
                            // Uses the same productId-plus-suffix key that
                            // SaveDataRelatedToInAppPurchase writes; it reads false when no
                            // download was ever recorded.
                            inAppProduct.IsDownloaded = preferencesService.GetBoolean($"{inAppProduct.ProductId}{Constants.InAppProductsFilesAreFilesDownloaded}", false);
                            inAppProduct.PurchaseState = purchase.State;
                        }
                    }
                }

                // Load the In App Products list
                inAppProductsDict.Values.ForEach(iap => InAppProducts.Add(iap));
            }
            else
            {
                // On iOS the dialog is hidden before any failure alert. On other platforms it
                // stays up until the Hide at the end of the method.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    loadingDialog?.Hide();
                }

                await TryHandlingPurchaseFailure(productsInfoRes.FailureReason);
            }

            // Covers both the success and failure branches; it does nothing during a
            // pull-to-refresh, where no dialog was created.
            loadingDialog?.Hide();
        }

        public async Task PurchaseProduct(InAppProduct inAppProduct)
        {
            // A missing id is rejected before any dialog opens or any billing call is made.
            if (string.IsNullOrWhiteSpace(inAppProduct.ProductId))
            {
                await userDialogs.AlertAsync(
                    TranslateService.Translate(Strings.UnableToPurchaseNoProductIdProvided));
                return;
            }

            IProgressDialog loadingDialog = userDialogs.Loading(
                TranslateService.Translate(Strings.ProcessingYourInAppPurchase),
                null,
                null,
                true);

            try
            {
                // The purchase history is checked first so that a product already owned is not
                // bought a second time.
                ResultInAppBillingGeneric<IEnumerable<InAppBillingPurchase>> purchasesRes = await inAppPurchaseService.RetrievePurchases();
                if (purchasesRes.IsSuccess)
                {
                    // string.Equals here is ordinal and case-sensitive, unlike the
                    // case-insensitive check in EnsureProductIsOnTheBoughtProductsList.
                    bool hasProductBeenPurchased = purchasesRes.Result.Any(p => string.Equals(p.ProductId, inAppProduct.ProductId));
                    if (hasProductBeenPurchased == false)
                    {
                        ResultInAppBillingGeneric<InAppBillingPurchase> purchaseRes = await inAppPurchaseService.Purchase(inAppProduct.ProductId);
                        if (purchaseRes.IsSuccess)
                        {
                            // Only the Purchased state counts as bought. Any other returned state
                            // is stored but leaves IsBought false and leads to the
                            // incomplete-purchase message.
                            inAppProduct.IsBought = purchaseRes.Result.State == PurchaseState.Purchased;
                            inAppProduct.PurchaseState = purchaseRes.Result.State;

                            if (inAppProduct.PurchaseState != PurchaseState.Purchased)
                            {
                                await TryHandlingIncompleteProductPurchase(purchaseRes.Result);
                            }
                            else
                            {
                                // Images are downloaded only when the platform returned a
                                // non-empty purchase Id for a completed purchase.
                                if (string.IsNullOrEmpty(purchaseRes.Result.Id) == false)
                                {
                                    // Reuses this method's dialog; the download step retitles it,
                                    // and the finally block hides it.
                                    bool isDownloadComplete = await TryHandlingProductImagesDownload(inAppProduct, loadingDialog);

                                    inAppProduct.IsDownloaded = isDownloadComplete;
                                }
                                else
                                {
                                    // Handle the scenario of an unexpected error returned from the platform
                                    await userDialogs.AlertAsync(TranslateService.Translate(Strings.InAppPurchaseErrorCouldNotRetrievePurchaseId));
                                }
                            }
                        }
                        else
                        {
                            // In case of the user cancel the operations, we just need to display the message
                            await Task.Delay(300); // The android OS need a small time before accessing the UserDialogs again

                            // Handle the scenario of an error returned from the platform
                            try
                            {
                                // A user cancellation shows nothing. For other errors the
                                // service's specific message is tried first, and the generic alert
                                // appears only when the service has none. For example,
                                // UserCancelled gives hasError false, so no dialog is shown.
                                bool hasError = purchaseRes.FailureReason != PurchaseError.UserCancelled;
                                if (hasError)
                                {
                                    hasError = await TryHandlingPurchaseFailure(purchaseRes.FailureReason) == false;
                                }
                                if (hasError)
                                {
                                    await userDialogs.AlertAsync(
                                        TranslateService.Translate(Strings.InAppPurchaseErrorGeneric),
                                        TranslateService.Translate(Strings.UnableToPurchaseErrorGeneric));
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors raised while showing these dialogs are only logged, so
                                // they do not reach the outer catch and trigger a second alert.
                                diagnosticsService.TrackError(ex);
                            }
                        }
                    }
                    else
                    {
                        await userDialogs.AlertAsync(TranslateService.Translate(Strings.ErrorMessages.InAppPurchase.AlreadyPurchasedThisProduct));
                    }
                }
                else
                {
                    if (await TryHandlingPurchaseFailure(purchasesRes.FailureReason) == false)
                    {
                        await userDialogs.AlertAsync(TranslateService.Translate(Strings.UnableToRetrievePurchasesStatus));
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is inserted into the translated fatal-failure template before
                // the error is tracked.
                await userDialogs.AlertAsync(
                    string.Format(TranslateService.Translate(Strings.InAppPurchaseErrorFatalFailure), ex.Message));
                diagnosticsService.TrackError(ex);
            }
            finally
            {
                // Runs on every path, including the early alerts and exceptions, so the processing
                // dialog never stays open.
                loadingDialog?.Hide();
            }
        }

        public async Task ShowPreviewPage(InAppProduct inAppProduct)
        {
            // Only the product id is passed, so the preview page must look up everything else from
            // it.
            var args = new InAppProductNavParams
            {
                InAppProductId = inAppProduct.ProductId
            };

            await NavigationService.Navigate<InAppProductPreviewViewModel, InAppProductNavParams>(args);
        }

        /// <summary>
        /// Returns true without asking when the rounded size is under 1 MB; otherwise the user's
        /// answer decides. A null product passes a null id to the size lookup.
        /// </summary>
        async Task<bool> ConfirmProceedWithDownload(InAppProduct product)
        {
            // Calculate the file size in Mb as a double with 2 decimal cases
            var sizeInMb = Math.Round(await blobStorageService.RetrieveInAppPurchaseProductContainerSize(product?.ProductId) / 1000000.0 * 100)/100;
            if (sizeInMb < 1)
            {
                return true;
            }

            return await userDialogs.ConfirmAsync(new ConfirmConfig
            {
                Message = string.Format(TranslateService.Translate(Strings.InAppPurchaseDownloadSizeConfirmation), product?.Name, sizeInMb),
                Title = TranslateService.Translate(Strings.ConfirmationDialogTitle),
            });
        }

        /// <summary>
        /// Keeps the bought list as one List&lt;string&gt; under a single preferences key. The id
        /// is added only if no case-insensitive match exists, and the list is written back even
        /// when unchanged. Failures are tracked and swallowed.
        /// </summary>
        void EnsureProductIsOnTheBoughtProductsList(InAppProduct inAppProduct)
        {
            try
            {
                var bought = preferencesService.Get<List<string>>(Constants.InAppProductsBought) ?? new List<string>();
                bool isOnTheList = bought.Any(i => string.Equals(i, inAppProduct.ProductId, StringComparison.CurrentCultureIgnoreCase));
                if (isOnTheList == false)
                {
                    bought.Add(inAppProduct.ProductId);
                }

                preferencesService.Set(Constants.InAppProductsBought, bought);
            }
            catch (Exception ex)
            {
                diagnosticsService.TrackError(ex);
            }
        }

        /// <summary>
        /// async void because MvxCommand takes a plain Action. The finally block clears
        /// IsRefreshing even when loading throws, so the refresh indicator stops.
        /// </summary>
        async void HandleRefreshCommand()
        {
            try
            {
                await LoadInAppProducts();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// The file list is stored only when it has entries, but the downloaded flag is always
        /// written. A postponed download therefore records false, and the product is still added to
        /// the bought list.
        /// </summary>
        void SaveDataRelatedToInAppPurchase(InAppProduct inAppProduct, bool inAppProductFilesDownloaded, IFile[] inAppProductFiles = null)
        {
            try
            {
                EnsureProductIsOnTheBoughtProductsList(inAppProduct);

                if (inAppProductFiles?.Any() is true)
                {
                    preferencesService.Set($"{inAppProduct.ProductId}{Constants.InAppProductsFiles}", inAppProductFiles);
                }

                preferencesService.SetBoolean($"{inAppProduct.ProductId}{Constants.InAppProductsFilesAreFilesDownloaded}", inAppProductFilesDownloaded);
            }
            catch (Exception ex)
            {
                diagnosticsService.TrackError(ex);
            }
        }

        /// <summary>
        /// Turns a purchase that ended in a non-Purchased state into one alert. A null purchase
        /// shows nothing. FreeTrial, PaymentPending, Unknown and any state not listed keep the
        /// generic message.
        /// </summary>
        async Task TryHandlingIncompleteProductPurchase(InAppBillingPurchase purchase)
        {
            if (purchase == null)
            {
                return;
            }
            string message = TranslateService.Translate(Strings.InAppPurchaseErrorGeneric);
            switch (purchase.State)
            {
                case PurchaseState.Canceled:
                    message = TranslateService.Translate(Strings.InAppPurchaseErrorUserCanceled);
                    break;
                case PurchaseState.Refunded:
                    message = TranslateService.Translate(Strings.InAppPurchaseErrorRefund);
                    break;
                case PurchaseState.Purchasing:
                    message = TranslateService.Translate(Strings.InAppPurchaseErrorProcessing);
                    break;
                case PurchaseState.Failed:
                    message = TranslateService.Translate(Strings.InAppPurchaseErrorFailed);
                    break;
                case PurchaseState.Deferred:
                    message = TranslateService.Translate(Strings.InAppPurchaseErrorDeferred);
                    break;
                case PurchaseState.FreeTrial:
                case PurchaseState.PaymentPending:
                case PurchaseState.Unknown:
                    break;
            }

            try
            {
                await userDialogs.AlertAsync(message);
            }
            catch (Exception ex)
            {
                diagnosticsService.TrackError(ex);
            }
        }

        /// <summary>
        /// Returns true only when the images were retrieved and saved. It returns false for a blank
        /// id, a null dialog, a declined download, an empty result or an exception. The dialog must
        /// be non-null because its title is rewritten once the user confirms.
        /// </summary>
        async Task<bool> TryHandlingProductImagesDownload(InAppProduct inAppProduct, IProgressDialog loadingDialog)
        {
            if (string.IsNullOrWhiteSpace(inAppProduct.ProductId) || loadingDialog == null)
            {
                return false;
            }

            bool res = false;

            try
            {
                bool shouldProceedWithRetrieval = await ConfirmProceedWithDownload(inAppProduct);

                if (shouldProceedWithRetrieval)
                {
                    // Retitled only after confirmation, so the size message stays visible while
                    // the size is being checked.
                    loadingDialog.Title = TranslateService.Translate(Strings.RetrievingProductImages);
                    IFile[] inAppProductFiles =
                        (await blobStorageService.RetrieveAndSaveInAppPurchaseProductImages(inAppProduct.ProductId))
                        ?.ToArray();

                    // A null or empty file array counts as a failed retrieval, and nothing is
                    // saved.
                    if (inAppProductFiles?.Any() == true)
                    {
                        SaveDataRelatedToInAppPurchase(inAppProduct, true, inAppProductFiles);

                        res = true;

                        await userDialogs.AlertAsync(
                            string.Format(TranslateService.Translate(Strings.InApPurchaseDownloadSucceeded), inAppProduct.Name));
                    }
                    else
                    {
                        await userDialogs.AlertAsync(TranslateService.Translate(Strings.InAppPurchaseErrorImagesRetrievalFailure));
                    }
                }
                else
                {
                    // Declining still records the product as bought, with the downloaded flag set
                    // to false, so the download can be retried later through
                    // DownloadImagesForProduct.
                    SaveDataRelatedToInAppPurchase(inAppProduct, false);

                    await userDialogs.AlertAsync(
                        string.Format(TranslateService.Translate(Strings.InApPurchaseDownloadPostponed), inAppProduct.Name));
                }
            }
            catch (Exception ex)
            {
                diagnosticsService.TrackError(ex);
            }

            return res;
        }

        /// <summary>
        /// Returns true when it showed the service's message for the error. It returns false when
        /// that message is null or whitespace, so the caller can show its own fallback.
        /// </summary>
        async Task<bool> TryHandlingPurchaseFailure(PurchaseError purchaseError)
        {
            var message = inAppPurchaseService.RetrievePurchaseErrorMessage(purchaseError);
            if (string.IsNullOrWhiteSpace(message))
            {
                return false;
            }

            await userDialogs.AlertAsync(message);
            return true;
        }
    }
}
