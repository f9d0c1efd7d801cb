// Stands in for MvvmCross's logging: the provider choice, and the line writer it selects.
using System;

namespace MvvmCross.Logging
{
    public enum MvxLogProviderType
    {
        None,
        Console
    }

    public static class MvxLog
    {
        public static MvxLogProviderType Provider { get; set; }

        public static void Write(string message)
        {
            if (Provider == MvxLogProviderType.Console)
            {
                System.Console.Out.WriteLine("mvx: " + message);
            }
        }
    }
}
