// Does Android's part and no more: launches the app's MainActivity on the stand-in device as the
// home screen's launcher would (create, start, resume on the UI thread), then hands each line of
// standard input to the device (tap N, slide N VALUE, pull N, rotate, back, quit).
using System;
using Android.App;
using Android.StandIn;
using VisualStimulation.Droid;

using (var device = new Device())
{
    device.Run(() =>
    {
        var activity = new MainActivity();
        var instrumentation = new Instrumentation();
        instrumentation.CallActivityOnCreate(activity, null);
        instrumentation.CallActivityOnStart(activity);
        instrumentation.CallActivityOnResume(activity);
    });

    while (device.Input(Console.ReadLine()))
    {
    }
}
