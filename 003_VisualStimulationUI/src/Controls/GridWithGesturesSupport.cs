/*
 * A Grid that exposes double-tap, confirmed single-tap and directional swipe events. Its public On
 * methods raise these events with the grid as sender and do nothing when no handler is attached.
 */
using System;
using Xamarin.Forms;

namespace VisualStimulation.UI.Controls
{
    public class GridWithGesturesSupport : Grid
    {
        public event EventHandler DoubleTap;
        public event EventHandler SingleTapConfirmed;
        public event EventHandler<Core.Common.Direction> Swipe;

        public void OnDoubleTap()
        {
            DoubleTap?.Invoke(this, EventArgs.Empty);
        }

        public void OnSingleTapConfirmed()
        {
            SingleTapConfirmed?.Invoke(this, EventArgs.Empty);
        }

        public void OnSwipe(Core.Common.Direction e)
        {
            Swipe?.Invoke(this, e);
        }
    }
}
