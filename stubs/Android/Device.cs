// The stand-in device itself (no Mono.Android type): one UI thread, a single-threaded loop with its
// own SynchronizationContext like Android's main looper, on which the activity, Forms, timers and
// awaits run; the screen it shows (see Platform); and the touches it takes from its caller, one a
// line: tap N, slide N VALUE, pull N, rotate, back, quit.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;

namespace Android.StandIn
{
    public sealed class Device : IDisposable
    {
        private static readonly DisplayInfo Portrait = new DisplayInfo(1080, 1920, 3, DisplayOrientation.Portrait, DisplayRotation.Rotation0);

        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly object gate = new object();
        private readonly bool manualClock;
        private readonly Thread thread;
        private readonly List<Timer> timers = new List<Timer>();
        private readonly Queue<Action> work = new Queue<Action>();
        private bool executing;
        private TimeSpan manualNow;
        private int operations;
        private Platform shown;
        private bool stopped;

        /// <summary>
        /// A device in portrait. With a manual clock its timers fire only when Elapse moves the
        /// clock on (tests); otherwise by the real clock.
        /// </summary>
        public Device(bool manualClock = false)
        {
            this.manualClock = manualClock;
            Current = this;
            DeviceDisplay.SetMainDisplayInfo(Portrait);
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public static Device Current { get; private set; }

        /// <summary>
        /// Exceptions that reached the UI thread's loop uncaught (Android would crash on them).
        /// </summary>
        public List<Exception> Errors { get; } = new List<Exception>();

        public bool IsFinished { get; private set; }

        public bool IsUiThread => Thread.CurrentThread == thread;

        /// <summary>
        /// The screen as last printed.
        /// </summary>
        public string Screen { get; internal set; }

        private TimeSpan Now => manualClock ? manualNow : clock.Elapsed;

        public void Dispose()
        {
            lock (gate)
            {
                stopped = true;
                Monitor.PulseAll(gate);
            }

            thread.Join();
        }

        /// <summary>
        /// Moves a manual clock on, lets the timers that came due fire, and waits until the UI
        /// thread has settled.
        /// </summary>
        public void Elapse(TimeSpan time)
        {
            if (!manualClock)
            {
                throw new InvalidOperationException("The device runs by the real clock.");
            }

            lock (gate)
            {
                manualNow += time;
                Monitor.PulseAll(gate);
            }

            WaitIdle();
        }

        /// <summary>
        /// Takes one line of input and waits until the UI thread has settled; false once the user
        /// quits or the app has finished.
        /// </summary>
        public bool Input(string line)
        {
            var words = (line ?? "quit").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && words[0] == "quit")
            {
                return false;
            }

            if (words.Length > 0)
            {
                Run(() => Perform(words));
            }

            return !IsFinished;
        }

        public void Post(Action action)
        {
            lock (gate)
            {
                work.Enqueue(action);
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// Runs the action on the UI thread and waits until everything it started has settled.
        /// </summary>
        public void Run(Action action)
        {
            Post(action);
            WaitIdle();
        }

        /// <summary>
        /// Waits until the UI thread has no work, no due timer and no asynchronous operation (async
        /// void method, navigation) in flight.
        /// </summary>
        public void WaitIdle()
        {
            var deadline = DateTime.UtcNow.AddMinutes(2);
            lock (gate)
            {
                while (work.Count > 0 || executing || operations > 0 || timers.Any(t => t.Due <= Now))
                {
                    if (!Monitor.Wait(gate, deadline - DateTime.UtcNow > TimeSpan.Zero ? deadline - DateTime.UtcNow : TimeSpan.Zero))
                    {
                        throw new TimeoutException("The device's UI thread did not settle.");
                    }
                }
            }
        }

        internal void Finish(Android.App.Activity activity)
        {
            // Android goes on to pause, stop and destroy a finishing activity; this only marks the
            // device finished and blanks the screen.
            IsFinished = true;
            Show(null);
            Console.WriteLine("(the app has finished)");
        }

        internal void Show(Platform platform) => shown = platform;

        internal void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (gate)
            {
                timers.Add(new Timer { Callback = callback, Due = Now + interval, Interval = interval });
                Monitor.PulseAll(gate);
            }
        }

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new UiContext(this));
            while (true)
            {
                Action next;
                lock (gate)
                {
                    while (true)
                    {
                        if (stopped)
                        {
                            return;
                        }

                        if (work.Count > 0)
                        {
                            next = work.Dequeue();
                            break;
                        }

                        var timer = timers.Where(t => t.Due <= Now).OrderBy(t => t.Due).FirstOrDefault();
                        if (timer != null)
                        {
                            next = () => Fire(timer);
                            break;
                        }

                        Monitor.PulseAll(gate);
                        var wait = manualClock || timers.Count == 0
                            ? Timeout.InfiniteTimeSpan
                            : timers.Min(t => t.Due) - Now + TimeSpan.FromMilliseconds(1);
                        Monitor.Wait(gate, wait);
                    }

                    executing = true;
                }

                try
                {
                    next();
                    shown?.Refresh();
                }
                catch (Exception e)
                {
                    Errors.Add(e);
                    Console.Error.WriteLine("FATAL EXCEPTION: main" + Environment.NewLine + e);
                }
                finally
                {
                    lock (gate)
                    {
                        executing = false;
                        Monitor.PulseAll(gate);
                    }
                }
            }
        }

        private void Fire(Timer timer)
        {
            var again = timer.Callback();
            lock (gate)
            {
                if (again)
                {
                    // The next due time counts from the previous due time, not from when the
                    // callback ran as Forms' Android timer does, so a timer that fell behind fires
                    // back to back: with a 100 ms interval, Elapse of one second fires it ten
                    // times.
                    timer.Due += timer.Interval;
                }
                else
                {
                    timers.Remove(timer);
                }
            }
        }

        private void Perform(string[] words)
        {
            switch (words[0])
            {
                case "rotate":
                    var display = DeviceDisplay.MainDisplayInfo;
                    var landscape = display.Orientation != DisplayOrientation.Landscape;
                    DeviceDisplay.SetMainDisplayInfo(new DisplayInfo(display.Height, display.Width, display.Density,
                        landscape ? DisplayOrientation.Landscape : DisplayOrientation.Portrait,
                        landscape ? DisplayRotation.Rotation90 : DisplayRotation.Rotation0));
                    break;
                case "back":
                    (shown?.Activity)?.OnBackPressed();
                    break;
                case "tap":
                case "slide":
                case "pull":
                    if (shown == null || words.Length < 2 || !int.TryParse(words[1], out var number))
                    {
                        Console.WriteLine($"{words[0]} needs the number of an item on the screen");
                        break;
                    }

                    var value = words.Length > 2 && double.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : (double?)null;
                    shown.Touch(words[0], number, value);
                    break;
                default:
                    Console.WriteLine("Input one a line: tap N, slide N VALUE, pull N, rotate, back or quit.");
                    break;
            }
        }

        private class Timer
        {
            public Func<bool> Callback { get; set; }

            public TimeSpan Due { get; set; }

            public TimeSpan Interval { get; set; }
        }

        private class UiContext : SynchronizationContext
        {
            private readonly Device device;

            public UiContext(Device device) => this.device = device;

            public override SynchronizationContext CreateCopy() => this;

            /// <summary>
            /// The base SynchronizationContext does nothing here; this counts async void methods
            /// and other operations back down and wakes WaitIdle, which waits while any remain.
            /// </summary>
            public override void OperationCompleted()
            {
                lock (device.gate)
                {
                    device.operations--;
                    Monitor.PulseAll(device.gate);
                }
            }

            public override void OperationStarted()
            {
                lock (device.gate)
                {
                    device.operations++;
                }
            }

            /// <summary>
            /// The base Post queues to the thread pool; here continuations join the device's work
            /// queue and run on its UI thread in order.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => device.Post(() => d(state));

            /// <summary>
            /// The base Send runs the callback on the calling thread; this one runs it on the UI
            /// thread, inline when already there, and otherwise blocks the caller until it
            /// finishes.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state)
            {
                if (device.IsUiThread)
                {
                    d(state);
                    return;
                }

                using (var done = new ManualResetEventSlim())
                {
                    device.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
            }
        }
    }
}
