// Stand-in for Mono.Android's Android.Views touch types: View's Touch event, MotionEvent and a
// GestureDetector that turns the motion events it is fed into flings, taps and double taps by the
// events' own times.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public sealed class MotionEvent
    {
        private float x;
        private float y;

        private MotionEvent()
        {
        }

        public MotionEventActions Action { get; private set; }

        public long DownTime { get; private set; }

        public long EventTime { get; private set; }

        /// <summary>
        /// metaState is dropped, where Android keeps it on the event.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y };
        }

        public float GetX() => x;

        public float GetY() => y;
    }

    public class View
    {
        public View(Context context) => Context = context;

        public event EventHandler<TouchEventArgs> Touch;

        public Context Context { get; }

        /// <summary>
        /// A touch goes to the Touch listeners when there are any, else to OnTouchEvent.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            // When a listener leaves Handled false, Android goes on to call OnTouchEvent; this
            // stub returns false without calling it.
            if (Touch == null)
            {
                return OnTouchEvent(e);
            }

            var args = new TouchEventArgs(true, e);
            Touch(this, args);
            return args.Handled;
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public MotionEvent Event { get; }

            public bool Handled { get; set; }
        }
    }

    public class GestureDetector
    {
        /// <summary>
        /// Fixed pixel values; Android's detector scales the touch slop and the minimum fling
        /// velocity by screen density.
        /// </summary>
        private const long DoubleTapTimeout = 300;
        private const float MinimumFlingVelocity = 50;
        private const float TouchSlop = 16;

        private readonly IOnDoubleTapListener doubleTapListener;
        private readonly IOnGestureListener listener;
        private MotionEvent down;
        private bool inDoubleTap;
        private MotionEvent pendingTapUp;

        public GestureDetector(IOnGestureListener listener)
        {
            this.listener = listener;
            doubleTapListener = listener as IOnDoubleTapListener;
        }

        public GestureDetector(Context context, IOnGestureListener listener) : this(listener)
        {
        }

        public GestureDetector(Context context, IOnGestureListener listener, Handler handler) : this(listener)
        {
        }

        public GestureDetector(Context context, IOnGestureListener listener, Handler handler, bool unused) : this(listener)
        {
        }

        protected GestureDetector(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public interface IOnDoubleTapListener
        {
            bool OnDoubleTap(MotionEvent e);

            bool OnSingleTapConfirmed(MotionEvent e);
        }

        /// <summary>
        /// Lacks Android's OnLongPress, OnScroll and OnShowPress, so long presses and scrolls are
        /// never reported.
        /// </summary>
        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);

            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            bool OnSingleTapUp(MotionEvent e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // A tap waiting for a second one is confirmed single once an event comes after the
            // double-tap time.
            if (pendingTapUp != null && e.EventTime - pendingTapUp.EventTime > DoubleTapTimeout)
            {
                var tapUp = pendingTapUp;
                pendingTapUp = null;
                // Android confirms through a delayed Handler message, without waiting for a later
                // event.
                doubleTapListener.OnSingleTapConfirmed(tapUp);
            }

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    down = e;
                    if (pendingTapUp != null)
                    {
                        pendingTapUp = null;
                        inDoubleTap = true;
                        return doubleTapListener.OnDoubleTap(e);
                    }

                    return listener.OnDown(e);
                case MotionEventActions.Up when down != null:
                    var downEvent = down;
                    down = null;
                    if (inDoubleTap)
                    {
                        inDoubleTap = false;
                        return true;
                    }

                    var dx = e.GetX() - downEvent.GetX();
                    var dy = e.GetY() - downEvent.GetY();
                    if (Math.Sqrt((dx * dx) + (dy * dy)) <= TouchSlop)
                    {
                        pendingTapUp = doubleTapListener != null ? e : null;
                        return listener.OnSingleTapUp(e);
                    }

                    // Velocity runs straight from down to up over the whole press rather than
                    // through Android's VelocityTracker: 200 px in 100 ms gives 2000 px/s.
                    var seconds = Math.Max(1, e.EventTime - downEvent.EventTime) / 1000f;
                    var velocityX = dx / seconds;
                    var velocityY = dy / seconds;
                    return (Math.Abs(velocityX) > MinimumFlingVelocity || Math.Abs(velocityY) > MinimumFlingVelocity)
                        && listener.OnFling(downEvent, e, velocityX, velocityY);
                default:
                    return false;
            }
        }

        public class SimpleOnGestureListener : IOnGestureListener, IOnDoubleTapListener
        {
            public event EventHandler DoubleTap;

            public event EventHandler SingleTapConfirmed;

            public virtual bool OnDoubleTap(MotionEvent e)
            {
                DoubleTap?.Invoke(this, EventArgs.Empty);
                return DoubleTap != null;
            }

            public virtual bool OnDown(MotionEvent e) => false;

            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;

            public virtual bool OnSingleTapConfirmed(MotionEvent e)
            {
                SingleTapConfirmed?.Invoke(this, EventArgs.Empty);
                return SingleTapConfirmed != null;
            }

            public virtual bool OnSingleTapUp(MotionEvent e) => false;
        }
    }
}
