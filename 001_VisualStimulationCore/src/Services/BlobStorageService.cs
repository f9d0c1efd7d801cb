/*
 * Fetches in-app product data from Azure Blob Storage: the product id list from a JSON table of
 * contents, the thumbnail URIs, and the stimulation images for the device's screen resolution.
 * Images live under inapppurchases/productId/resolution/ in the container. They are downloaded
 * into memory and handed to the file service, which writes them into a local folder named after
 * the product. The storage account and blob client are created on first use and then reused by
 * every later call. Most public methods catch exceptions, report them to the diagnostics service
 * and return an empty result, while the container size query lets errors reach its caller.
 */
namespace VisualStimulation.Core.Services
{
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Blob;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using VisualStimulation.Core.Common;
    using VisualStimulation.Core.Extensions;
    using VisualStimulation.Core.Models;
    using VisualStimulation.Core.Models.InAppPurchase;
    using VisualStimulation.Core.Services.Interfaces;

    /// <summary>
    /// Provides methods to retrieve and save data from azure blob storage.
    /// </summary>
    public class BlobStorageService : IBlobStorageService
    {
        /// <summary>
        /// Container holding both toc.json and the per-product, per-resolution image folders.
        /// </summary>
        private const string InAppPurchasesFolderName = "inapppurchases";
        /// <summary>
        /// Separate container whose per-product folders hold thumbnails; these are listed by URI,
        /// not downloaded.
        /// </summary>
        private const string ThumbnailFolderName = "thumbnails";
        private const string TocFileName = "toc.json";
        private readonly IDiagnosticsService diagnosticsService;
        private readonly IFileService fileService;
        private readonly IScreenResolutionService screenResolutionService;
        private CloudBlobClient blobClient;
        private CloudStorageAccount storageAccount;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="fileService">File service implementation</param>
        /// <param name="screenResolutionService">Screen resolution service implementation</param>
        /// <param name="diagnosticsService">Diagnostics service implementation</param>
        public BlobStorageService(IFileService fileService, IScreenResolutionService screenResolutionService, IDiagnosticsService diagnosticsService)
        {
            this.fileService = fileService;
            this.screenResolutionService = screenResolutionService;
            this.diagnosticsService = diagnosticsService;
        }

        /// <summary>
        /// Created from StorageAccount on first access and cached in blobClient for all later
        /// calls.
        /// </summary>
        private CloudBlobClient BlobClient => this.blobClient ?? (this.blobClient = this.StorageAccount.CreateCloudBlobClient());

        /// <summary>
        /// Reads the connection string from the AZURE_STORAGE_CONNECTION_STRING environment
        /// variable, or the literal after ?? when the variable is unset, and parses it once. Parse
        /// throws on a malformed string, and the error surfaces in whichever method first touches
        /// BlobClient.
        /// </summary>
        private CloudStorageAccount StorageAccount => this.storageAccount ?? (this.storageAccount = CloudStorageAccount.Parse(Environment.GetEnvironmentVariable("AZURE_STORAGE_CONNECTION_STRING") ?? "DefaultEndpointsProtocol=https;AccountName=<storage-account-name>;AccountKey=<storage-account-key>"));

        /// <summary>
        /// Retieve the in app product images for current device, images are saved locally.
        /// </summary>
        /// <param name="productId">In app product identifier</param>
        /// <returns>None or more stimulation images</returns>
        public async Task<IEnumerable<IFile>> RetrieveAndSaveInAppPurchaseProductImages(string productId)
        {
            var res = new List<IFile>();
            // A null or blank id returns an empty list without touching storage.
            if (string.IsNullOrWhiteSpace(productId))
            {
                return res;
            }

            try
            {
                var screenResolutionSize = this.screenResolutionService.RetrieveDeviceScreenResolutionSize();
                // The device resolution selects the subfolder, so only images for this screen size
                // are listed.
                var blobs = await this.RetrieveBlobsFromContainer(productId, screenResolutionSize);

                foreach (var blob in blobs)
                {
                    // Directory entries in the listing are not CloudBlockBlob and are skipped.
                    if (blob is CloudBlockBlob cloudBlockBlob)
                    {
                        // Strips the folder prefix to leave the bare file name. For example, with
                        // product p1 and a resolution whose name lowercases to small,
                        // p1/small/cat.png becomes cat.png.
                        var cloudBlobFileName = cloudBlockBlob.Name?.Replace(productId + "/" + screenResolutionSize.ToString().ToLower() + "/", string.Empty);
                        var cloudBlobFileSize = cloudBlockBlob.Properties.Length;
                        // The buffer is sized from the length the listing reported, so the whole
                        // blob is read in one download call.
                        var cloudBlobFileContent = new byte[cloudBlobFileSize];

                        await cloudBlockBlob.DownloadToByteArrayAsync(cloudBlobFileContent, 0);
                        // SaveFile returns null when the content or name is unusable or the write
                        // fails, so the list holds only files actually written.
                        var file = await this.fileService.SaveFile(cloudBlobFileContent, cloudBlobFileName, productId);
                        if (file != null)
                        {
                            res.Add(file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the loop, but files saved before it remain in the returned
                // list.
                this.diagnosticsService.TrackError(ex);
            }

            return res;
        }

        /// <summary>
        /// Retieve the in app product thumbnail uris.
        /// </summary>
        /// <param name="productId">In app product identifier</param>
        /// <returns>None or more product thumbnail uri as string</returns>
        public async Task<IEnumerable<string>> RetrieveInAppProductThumbnailUris(string productId)
        {
            var res = new List<string>();
            if (string.IsNullOrWhiteSpace(productId))
            {
                return res;
            }

            try
            {
                var thumbnailsFolder = BlobClient.GetContainerReference(ThumbnailFolderName).GetDirectoryReference(productId);
                // A null continuation token reads only the first result segment.
                var fileSegments = await thumbnailsFolder.ListBlobsSegmentedAsync(null);
                if (fileSegments?.Results == null)
                {
                    return res;
                }

                foreach (var blob in fileSegments.Results)
                {
                    if (blob is CloudBlockBlob cloudBlockBlob)
                    {
                        // AbsoluteUri gives the full blob URL as a string for the caller to load.
                        res.Add(cloudBlockBlob.Uri.AbsoluteUri);
                    }
                }
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return res;
        }

        /// <summary>
        /// Retrieve the product container size for current device.
        /// </summary>
        /// <param name="productId">In app product identifier</param>
        /// <returns>Product stimulation images total size in bytes</returns>
        public async Task<long> RetrieveInAppPurchaseProductContainerSize(string productId)
        {
            // There is no try block here, so listing or network errors reach the caller.
            var screenResolutionSize = this.screenResolutionService.RetrieveDeviceScreenResolutionSize();
            var containerSize = 0L;
            var blobs = await this.RetrieveBlobsFromContainer(productId, screenResolutionSize);
            foreach (var blob in blobs)
            {
                if (blob is CloudBlockBlob cloudBlockBlob)
                {
                    // Sums the listed blob lengths; for example, blobs of 1200 and 800 bytes give
                    // 2000. A blank productId yields an empty listing and so returns 0.
                    containerSize += cloudBlockBlob.Properties.Length;
                }
            }

            return containerSize;
        }

        /// <summary>
        /// Retrieves the in app purchases productd identifiers as defined in inapppurchases container toc.json.
        /// </summary>
        /// <returns>All defined products or empty</returns>
        public async Task<IEnumerable<string>> RetrieveInAppPurchaseProducts()
        {
            try
            {
                var inAppPurchasesContainer = this.BlobClient.GetContainerReference(InAppPurchasesFolderName);
                var blob = inAppPurchasesContainer.GetBlockBlobReference(TocFileName);
                var blobContent = await blob.DownloadTextAsync();
                // Returns the Products of the deserialized table of contents. If the JSON
                // deserializes to null, this returns null rather than the empty fallback below.
                return JsonConvert.DeserializeObject<InAppPurchaseToc>(blobContent)?.Products;
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            // Reached only after an exception has been reported.
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Lists productId/lowercased resolution name inside the inapppurchases container without
        /// recursing, so subfolders come back as directory items. Only the first segment is read,
        /// and a null segment or result list becomes an empty sequence.
        /// </summary>
        private async Task<IEnumerable<IListBlobItem>> RetrieveBlobsFromContainer(string productId, ScreenResolutionSize screenResolutionSize)
        {
            if (string.IsNullOrWhiteSpace(productId))
            {
                return Enumerable.Empty<IListBlobItem>();
            }

            var containerBlobDir = this.BlobClient.GetContainerReference(InAppPurchasesFolderName).GetDirectoryReference(productId + "/" + screenResolutionSize.ToString().ToLower());
            var fileSegments = await containerBlobDir.ListBlobsSegmentedAsync(null);

            return fileSegments?.Results ?? Enumerable.Empty<IListBlobItem>();
        }
    }
}
