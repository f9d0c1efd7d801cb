using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.StandIn;
using Plugin.InAppBilling;
using VisualStimulation.Droid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VisualStimulation.Tests
{
    /// <summary>
    /// The app started from its MainActivity on the stand-in device, as the Launcher starts it,
    /// with a device data folder of its own and a manual clock; what it prints is kept in Output.
    /// </summary>
    public sealed class TestApp : IDisposable
    {
        private readonly TextWriter console = Console.Out;

        public TestApp(string dataFolder = null)
        {
            DataFolder = dataFolder ?? Directory.CreateTempSubdirectory("visualstimulation").FullName;
            Environment.SetEnvironmentVariable("ANDROID_STANDIN_DATA", DataFolder);
            Console.SetOut(Output);
            Device = new Device(manualClock: true);
            Device.Run(() =>
            {
                Activity = new MainActivity();
                var instrumentation = new Instrumentation();
                instrumentation.CallActivityOnCreate(Activity, null);
                instrumentation.CallActivityOnStart(Activity);
                instrumentation.CallActivityOnResume(Activity);
            });
        }

        public MainActivity Activity { get; private set; }

        public string DataFolder { get; }

        public Device Device { get; }

        public StringWriter Output { get; } = new StringWriter();

        public string Screen => Device.Screen;

        public static InAppBillingStandIn Store => (InAppBillingStandIn)CrossInAppBilling.Current;

        public void Dispose()
        {
            Device.Dispose();
            Console.SetOut(console);
            Store.Purchases.Clear();
            Assert.Empty(Device.Errors);
        }

        public void Input(string line) => Device.Input(line);

        /// <summary>
        /// The number of the first touchable line of the screen that holds the text.
        /// </summary>
        public int Number(string text)
        {
            var line = Screen.Split('\n').First(l => l.Contains(text) && Regex.IsMatch(l, @"\[\d+\]"));
            return int.Parse(Regex.Match(line, @"\[(\d+)\]").Groups[1].Value);
        }

        public void Tap(string text) => Input("tap " + Number(text));
    }
}
