/*
 * Saves bytes under a file name and folder, and returns the saved file.
 */
using System.Threading.Tasks;
using VisualStimulation.Core.Models;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IFileService
    {
        Task<IFile> SaveFile(byte[] fileContent, string fileName, string fileFolder);
    }
}
