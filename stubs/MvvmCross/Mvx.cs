// Stands in for MvvmCross's Mvx static: the process-wide IoC container.
using MvvmCross.IoC;

namespace MvvmCross
{
    public static class Mvx
    {
        private static volatile IMvxIoCProvider ioCProvider;

        public static IMvxIoCProvider IoCProvider
        {
            get => ioCProvider;
            set => ioCProvider = value;
        }
    }
}
