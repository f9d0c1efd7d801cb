/*
 * Turns an angle in degrees into one of four Directions, using half-open ranges so each boundary
 * belongs to only one direction.
 */
using VisualStimulation.Core.Common;

namespace VisualStimulation.Core.Extensions
{
    public static class NumbersExtensions
    {
        public static Direction GetDirection(this double angle)
        {
            // A start is included and an end is excluded, so 45 gives Up, 44.9 gives Right, 135
            // falls through to Left and 315 gives Right.
            if (InRange(angle, 45, 135))
            {
                return Direction.Up;
            }
            else if (InRange(angle, 0, 45) || InRange(angle, 315, 360))
            {
                return Direction.Right;
            }
            else if (InRange(angle, 225, 315))
            {
                return Direction.Down;
            }

            // This branch takes every angle that none of the checks above matched, such as 180.
            return Direction.Left;
        }

        private static bool InRange(double angle, float init, float end)
        {
            return angle >= init && angle < end;   
        }
    }
}
