/*
 * Contract for reading in-app product content from blob storage, keyed by product id: product
 * list, thumbnail addresses, total size, and a download that saves images locally.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VisualStimulation.Core.Models;
using Xamarin.Forms;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IBlobStorageService
    {
        Task<IEnumerable<IFile>> RetrieveAndSaveInAppPurchaseProductImages(string productId);

        Task<IEnumerable<string>> RetrieveInAppProductThumbnailUris(string productId);

        Task<long> RetrieveInAppPurchaseProductContainerSize(string productId);

        Task<IEnumerable<string>> RetrieveInAppPurchaseProducts();
    }
}
