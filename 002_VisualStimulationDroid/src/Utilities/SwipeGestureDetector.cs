/*
 * Subclasses Android's GestureDetector and keeps the listener given to the context-and-listener
 * constructor. That listener is exposed as a SwipeGestureListener.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace VisualStimulation.Droid.Utilities
{
    public class SwipeGestureDetector : GestureDetector
    {
        private readonly IOnGestureListener listener;

        public SwipeGestureDetector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SwipeGestureDetector(Context context, IOnGestureListener listener) : base(context, listener)
        {
            this.listener = listener;
        }

        public SwipeGestureDetector(Context context, IOnGestureListener listener, Handler handler) : base(context, listener, handler)
        {
        }

        public SwipeGestureDetector(Context context, IOnGestureListener listener, Handler handler, bool unused) : base(context, listener, handler, unused)
        {
        }

        /// <summary>
        /// Null if the listener is not a SwipeGestureListener, or if any other constructor built
        /// this detector, since only one constructor stores the listener.
        /// </summary>
        public SwipeGestureListener Listener { get => listener as SwipeGestureListener; }
    }
}
