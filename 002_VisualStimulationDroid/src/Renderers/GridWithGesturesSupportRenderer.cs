using System;

using Android.Content;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using VisualStimulation.Core.Common;
using VisualStimulation.UI.Controls;
using VisualStimulation.Droid.Utilities;
using VisualStimulation.Droid.Renderers;

[assembly: ExportRenderer(typeof(GridWithGesturesSupport), typeof(GridWithGesturesSupportRenderer))]
namespace VisualStimulation.Droid.Renderers
{
    public class GridWithGesturesSupportRenderer : ViewRenderer<GridWithGesturesSupport, Android.Views.View>
    {
        private EventHandler<TouchEventArgs> touchHandler;

        public GridWithGesturesSupportRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<GridWithGesturesSupport> e)
        {
            base.OnElementChanged(e);
            BindStimulationTouchEvents();
        }

        /// <summary>
        /// Builds fresh listeners and detectors on every element change, in place of the previous
        /// ones. Handlers use Element?. because the element may be gone when a gesture arrives.
        /// </summary>
        private void BindStimulationTouchEvents()
        {
            var gestureListener = new GestureDetector.SimpleOnGestureListener();
            gestureListener.SingleTapConfirmed += (sender, args) =>
            {
                Element?.OnSingleTapConfirmed();
            };
            gestureListener.DoubleTap += (sender, args) =>
            {
                Element?.OnDoubleTap();
            };
            var gestureDetector = new GestureDetector(gestureListener);
            var swipeGestureListener = new SwipeGestureListener();
            swipeGestureListener.SwipeConfirmed += (sender, direction) =>
            {
                Element?.OnSwipe(direction);
            };
            // Both detectors receive the grid's touch events. A fling is turned into a Direction
            // and passed to the element's OnSwipe; taps reach the tap listener above.
            var swipeGestureDetector = new SwipeGestureDetector(Context, swipeGestureListener);
            this.Touch -= touchHandler;
            touchHandler = (sender, args) =>
            {
                swipeGestureDetector.OnTouchEvent(args.Event);
                gestureDetector.OnTouchEvent(args.Event);
            };
            this.Touch += touchHandler;
        }
    }
}
