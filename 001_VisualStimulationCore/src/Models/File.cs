/*
 * Pairs a read-only file-path contract with a class that sets the path once, in its constructor.
 */
namespace VisualStimulation.Core.Models
{
    public interface IFile
    {
        string Path { get; }
    }

    public class File : IFile
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
