namespace VisualStimulation.Core.Services
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using VisualStimulation.Core.Models;
    using VisualStimulation.Core.Services.Interfaces;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    /// <summary>
    /// <see cref="IFileService"/> implementation provides saving of files.
    /// </summary>
    public class FileService : IFileService
    {
        private readonly IDiagnosticsService diagnosticsService;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="diagnosticsService">Diagnostics service implementation</param>
        public FileService(IDiagnosticsService diagnosticsService)
        {
            this.diagnosticsService = diagnosticsService;
        }

        /// <summary>
        /// Returns null on null content, a blank name or any I/O failure, and overwrites an
        /// existing file with the same path.
        /// </summary>
        public async Task<IFile> SaveFile(byte[] fileContent, string fileName, string fileFolder)
        {
            if (fileContent == null || string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            try
            {
                var folderPath = Path.Combine(FileSystem.AppDataDirectory, fileFolder);
                // A blank folder saves directly into the app data directory, which already exists.
                if (!string.IsNullOrWhiteSpace(fileFolder))
                {
                    Directory.CreateDirectory(folderPath);
                }

                var filePath = Path.Combine(folderPath, fileName);
                // The buffer size passed here equals the content length (at least 1, the smallest
                // size allowed), so the write is done in a single pass.
                using (var fileStream = System.IO.File.Create(filePath, Math.Max(1, fileContent.Length)))
                {
                    await fileStream.WriteAsync(fileContent, 0, fileContent.Length);
                }

                return new Models.File(filePath);
            }
            catch (Exception ex)
            {
                this.diagnosticsService.TrackError(ex);
            }

            return null;
        }
    }
}
