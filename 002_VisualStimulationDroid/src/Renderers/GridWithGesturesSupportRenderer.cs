using Android.Content;
using Android.Views;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using VisualStimulation.Core.Common;
using VisualStimulation.UI.Controls;
using VisualStimulation.Droid.Utilities;

namespace VisualStimulation.Droid.Renderers
{
    public class GridWithGesturesSupportRenderer : ViewRenderer<GridWithGesturesSupport, Android.Views.View>
    {
        public GridWithGesturesSupportRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<GridWithGesturesSupport> e)
        {
            base.OnElementChanged(e);
            BindStimulationTouchEvents();
        }

        /// <summary>
        /// Builds fresh listeners and detectors on every element change. Handlers use Element?.
        /// because the element may be gone when a gesture arrives.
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
            // Only this detector receives the grid's touch events. A fling is turned into a
            // Direction and passed to the element's OnSwipe.
            var swipeGestureDetector = new SwipeGestureDetector(Context, swipeGestureListener);
            this.Element.BindableTouchEvent += (sender, args) =>
            {
                swipeGestureDetector.OnTouchEvent(args.Event);
            };
        }
    }
}
