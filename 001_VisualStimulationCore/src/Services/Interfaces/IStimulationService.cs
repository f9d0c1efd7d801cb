/*
 * Exposes the slide-show settings and the list of pictures to show.
 */
using System.Collections.Generic;
using VisualStimulation.Core.Models;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IStimulationService
    {
        bool IsShuffleOn { get; }

        bool IsSlideShowOn { get; }

        int SlideAppearanceInMilliseconds { get; }

        List<Models.Image> RetrieveImages();
    }
}
