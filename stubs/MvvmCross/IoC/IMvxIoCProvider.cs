// Stands in for MvvmCross's IMvxIoCProvider: the container members the project and setup use.
using System;

namespace MvvmCross.IoC
{
    public interface IMvxIoCProvider
    {
        T Resolve<T>() where T : class;

        object Resolve(Type type);

        bool CanResolve<T>();

        void RegisterType<T>(Func<T> constructor);

        void RegisterSingleton<T>(T instance);

        void RegisterSingleton<T>(Func<T> constructor);

        object IoCConstruct(Type type);
    }
}
