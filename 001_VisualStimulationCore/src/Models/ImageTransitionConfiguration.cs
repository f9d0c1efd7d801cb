/*
 * Holds the direction and the kind of animation to use for one picture change.
 */
using VisualStimulation.Core.Common;

namespace VisualStimulation.Core.Models
{
    public class ImageTransitionConfiguration
    {
        public Direction AnimationDirection { get; set; }

        public AnimationType AnimationType { get; set; }
    }
}
