/*
 * Supplies the built-in pictures as an array.
 */
using VisualStimulation.Core.Models;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IInitialImagesService
    {
        Image[] RetrieveImages();
    }
}
