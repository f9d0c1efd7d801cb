/*
 * Bindable model of one purchasable content pack. It carries store data (name, prices, currency,
 * product id) and the user's ownership state. It exposes Buy, Download and Preview commands that
 * do nothing by themselves: each one hands this product to a callback that the owner sets, and
 * does nothing if that callback is null. IsBought and IsDownloaded together derive
 * RequiresDownload, so their setters also notify for it.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Plugin.InAppBilling.Abstractions;

namespace VisualStimulation.Core.Models.InAppPurchase
{
    public class InAppProduct : MvxNotifyPropertyChanged
    {
        private ICommand buyCommand;
        private ICommand downloadCommand;
        private bool isBought;
        private bool isDownloaded;
        private ICommand previewCommand;
        private PurchaseState? purchaseState;

        /// <summary>
        /// The command is created lazily on first read and then reused. Its can-execute check is
        /// CanExecuteBuyCommand, so Buy reports as unavailable once IsBought is true.
        /// </summary>
        public ICommand BuyCommand => buyCommand
            ?? (buyCommand = new MvxCommand(HandleBuyCommand, CanExecuteBuyCommand));

        public Func<InAppProduct, Task> BuyCommandCallback { get; set; }

        public string Currency { get; set; }

        public string Description { get; set; }

        public ICommand DownloadCommand => downloadCommand
            ?? (downloadCommand = new MvxCommand(HandleDownloadCommand));

        public Func<InAppProduct, Task> DownloadCommandCallback { get; set; }

        public bool HasPurchaseState => PurchaseState.HasValue;

        public bool IsBought
        {
            get => isBought;
            set
            {
                // SetProperty returns true only when the value actually changed, so
                // RequiresDownload is re-announced only on a real change.
                if (SetProperty(ref isBought, value))
                {
                    RaisePropertyChanged(nameof(RequiresDownload));
                }
            }
        }

        public bool IsDownloaded
        {
            get => isDownloaded;
            set
            {
                if (SetProperty(ref isDownloaded, value))
                {
                    RaisePropertyChanged(nameof(RequiresDownload));
                }
            }
        }

        public string LocalizedPrice { get; set; }

        public long MicroPrice { get; set; }

        public string Name { get; set; }

        public ICommand PreviewCommand => previewCommand
            ?? (previewCommand = new MvxCommand(OnPreview));

        public Func<InAppProduct, Task> PreviewCommandCallback { get; set; }

        public string PriceWithCurrency
        {
            get
            {
                // A null LocalizedPrice makes the test true, so null is returned. A price that
                // already contains the currency text is returned as is: "4.99 USD" with "USD"
                // stays the same, while "$4.99" becomes "$4.99 USD".
                if (LocalizedPrice?.Contains(Currency) ?? true)
                {
                    return LocalizedPrice;
                }

                return LocalizedPrice + " " + Currency;
            }
        }

        public string ProductId { get; set; }

        public PurchaseState? PurchaseState
        {
            get => purchaseState;
            set
            {
                // HasPurchaseState is announced on every set, even if the value did not change,
                // because it is derived from this property.
                SetProperty(ref purchaseState, value);
                RaisePropertyChanged(() => HasPurchaseState);
            }
        }

        /// <summary>
        /// True only for a bought pack whose files are not downloaded yet.
        /// </summary>
        public bool RequiresDownload => IsBought && !IsDownloaded;

        private bool CanExecuteBuyCommand()
        {
            return !IsBought;
        }

        /// <summary>
        /// async void, so the command's Execute returns before the callback finishes; this product
        /// is passed as the callback's argument.
        /// </summary>
        private async void HandleBuyCommand()
        {
            if (BuyCommandCallback == null)
            {
                return;
            }

            await BuyCommandCallback.Invoke(this);
        }

        private async void HandleDownloadCommand()
        {
            if (DownloadCommandCallback == null)
            {
                return;
            }

            await DownloadCommandCallback.Invoke(this);
        }

        private async void OnPreview()
        {
            if (PreviewCommandCallback == null)
            {
                return;
            }

            await PreviewCommandCallback.Invoke(this);
        }
    }
}
