/*
 * Feeds synthetic MotionEvents to the Android renderer of GridWithGesturesSupport and records
 * which Swipe, SingleTapConfirmed and DoubleTap events the grid raises, in order, also after the
 * renderer is detached and given a new grid. Two theories pin the helpers beneath it: GetDirection
 * maps degrees to half-open sectors, Right for [315, 360) and [0, 45), Up [45, 135), Left [135,
 * 225) and Down [225, 315), with 360 and -0.1 expected to give Left; GetAngle measures a move with
 * screen y flipped, so a move up is 90.
 */
using System.Collections.Generic;
using Android.Views;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.Extensions;
using VisualStimulation.Droid.Renderers;
using VisualStimulation.Droid.Utilities;
using VisualStimulation.UI.Controls;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace VisualStimulation.Tests
{
    public class GestureGridTests
    {
        [Fact]
        public void TouchesOnTheGridsRendererRaiseItsSwipesAndTaps()
        {
            // Keeps the event names in the order raised, so the final assert checks both which
            // events fired and their sequence.
            var raised = new List<string>();
            // Declared outside the app's scope so its type can still be checked after the app is
            // disposed.
            IVisualElementRenderer renderer = null;
            using (var app = new TestApp())
            {
                app.Device.Run(() =>
                {
                    var grid = new GridWithGesturesSupport();
                    grid.Swipe += (sender, direction) => raised.Add("Swipe " + direction);
                    grid.SingleTapConfirmed += (sender, args) => raised.Add("SingleTapConfirmed");
                    grid.DoubleTap += (sender, args) => raised.Add("DoubleTap");
                    renderer = Platform.CreateRendererWithContext(grid, app.Activity);
                    // Timestamps in milliseconds, advanced by each touch so that the gaps between
                    // touches are set exactly; each event uses the same value for its down time
                    // and event time.
                    var time = 0L;
                    void Touch(MotionEventActions action, float x, float y, long after)
                    {
                        time += after;
                        renderer.View.DispatchTouchEvent(MotionEvent.Obtain(time, time, action, x, y, 0));
                    }

                    void Move(float x1, float y1, float x2, float y2)
                    {
                        // The 1000 ms before each down keeps separate moves well apart in time,
                        // and the up comes 100 ms after the down at the end point.
                        Touch(MotionEventActions.Down, x1, y1, 1000);
                        Touch(MotionEventActions.Up, x2, y2, 100);
                    }

                    // Screen y grows downwards, so the second move, from y 300 to y 100, is
                    // expected to be a swipe up.
                    Move(100, 200, 300, 200);
                    Move(200, 300, 200, 100);
                    Move(300, 200, 100, 200);
                    Move(200, 100, 200, 300);

                    // One tap, then a double tap more than 300 ms later, which confirms the first.
                    Move(200, 200, 200, 200);
                    // A drift of 2 by 1 pixels is still expected to count as a tap.
                    Move(200, 200, 202, 201);
                    // This down comes only 100 ms after the previous up, so the pair is expected
                    // to raise DoubleTap, which in turn confirms the earlier tap.
                    Touch(MotionEventActions.Down, 200, 200, 100);
                    Touch(MotionEventActions.Up, 200, 200, 50);

                    // Detached, then recycled for another grid: only that grid gets the next swipe, once.
                    renderer.SetElement(null);
                    var recycled = new GridWithGesturesSupport();
                    recycled.Swipe += (sender, direction) => raised.Add("Recycled swipe " + direction);
                    renderer.SetElement(recycled);
                    // Only the recycled grid's handler may fire, as the single "Recycled swipe
                    // Right" entry in the expected list requires.
                    Move(100, 200, 300, 200);
                });
            }

            Assert.IsType<GridWithGesturesSupportRenderer>(renderer);
            Assert.Equal(
                new[] { "Swipe Right", "Swipe Up", "Swipe Left", "Swipe Down", "SingleTapConfirmed", "DoubleTap", "Recycled swipe Right" },
                raised);
        }

        [Theory]
        [InlineData(0, Direction.Right)]
        [InlineData(44.9, Direction.Right)]
        [InlineData(45, Direction.Up)]
        [InlineData(134.9, Direction.Up)]
        [InlineData(135, Direction.Left)]
        [InlineData(224.9, Direction.Left)]
        [InlineData(225, Direction.Down)]
        [InlineData(314.9, Direction.Down)]
        [InlineData(315, Direction.Right)]
        [InlineData(359.9, Direction.Right)]
        [InlineData(360, Direction.Left)]
        [InlineData(-0.1, Direction.Left)]
        public void AnAngleFallsInItsHalfOpenQuadrant(double angle, Direction direction)
        {
            Assert.Equal(direction, angle.GetDirection());
        }

        [Theory]
        [InlineData(0, 0, 10, 0, 0)]
        [InlineData(0, 10, 0, 0, 90)]
        [InlineData(10, 0, 0, 0, 180)]
        [InlineData(0, 0, 0, 10, 270)]
        public void TheAngleOfAMoveCountsUpAsTheScreensYGoesDown(float x1, float y1, float x2, float y2, double angle)
        {
            // Compared to 6 decimal places because the angle is computed in floating point; for
            // example (0,10) to (0,0) is a move of 10 up the screen and gives 90.
            Assert.Equal(angle, new SwipeGestureListener().GetAngle(x1, y1, x2, y2), 6);
        }
    }
}
