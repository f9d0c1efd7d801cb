/*
 * Turns a fling into a Direction. The start and end points give an angle in degrees, an extension
 * method maps the angle to a Direction, and SwipeConfirmed is raised with it.
 */
using System;

using Android.Views;

using VisualStimulation.Core.Common;
using VisualStimulation.Core.Extensions;

namespace VisualStimulation.Droid.Utilities
{

    public class SwipeGestureListener : GestureDetector.SimpleOnGestureListener
    {
        public event EventHandler<Direction> SwipeConfirmed;

        public double GetAngle(float x1, float y1, float x2, float y2)
        {
            // Screen y grows downward, so y1 - y2 makes upward motion positive, and the two
            // 180-degree shifts cancel. Example: (0,10) to (0,0) gives 90 degrees, plus 180 and
            // 180, mod 360 = 90.
            var rad = Math.Atan2(y1 - y2, x2 - x1) + Math.PI;
            return (rad * 180 / Math.PI + 180) % 360;
        }

        public Direction GetDirection(float x1, float y1, float x2, float y2)
        {
            double angle = GetAngle(x1, y1, x2, y2);
            return angle.GetDirection();
        }

        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            float x1 = e1.GetX();
            float y1 = e1.GetY();
            float x2 = e2.GetX();
            float y2 = e2.GetY();

            Direction direction = GetDirection(x1, y1, x2, y2);
            return OnSwipe(direction);
        }

        public bool OnSwipe(Direction direction)
        {
            SwipeConfirmed?.Invoke(this, direction);
            // Returns false, so the fling is reported as not consumed.
            return false;
        }
    }
}
