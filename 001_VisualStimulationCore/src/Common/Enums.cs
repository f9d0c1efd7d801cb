/*
 * Small enums that describe carousel playback state, a movement direction, the kind of transition
 * animation and a screen size class; NumbersExtensions.GetDirection maps an angle in degrees onto
 * Direction.
 */
namespace VisualStimulation.Core.Common
{
    public enum CarouselState
    {
        None,

        Running,

        Paused,

        Stoped
    }


    public enum Direction
    {
        Up,
        Down,
        Left,
        Right
    }


    public enum AnimationType
    {
        Slide,
        Fade
    }

    public enum ScreenResolutionSize
    {
        Normal,
        Large,
        XLarge,
        XXLarge
    }
}
