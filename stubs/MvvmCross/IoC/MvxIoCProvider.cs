// Stands in for MvvmCross's MvxIoCProvider: a small thread-safe container with lazy singletons
// and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace MvvmCross.IoC
{
    /// <summary>
    /// Registrations map each service type to a factory under one lock, and a later registration
    /// replaces an earlier one. Resolving runs the factory outside that lock. IoCConstruct picks
    /// the public constructor with the most parameters and fills each parameter from the container.
    /// Lazy singletons are built once, on first use.
    /// </summary>
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private readonly object gate = new object();
        private readonly Dictionary<Type, Func<object>> resolvers = new Dictionary<Type, Func<object>>();

        public T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public object Resolve(Type type)
        {
            Func<object> resolver;
            lock (gate)
            {
                resolvers.TryGetValue(type, out resolver);
            }

            if (resolver == null)
            {
                // MvvmCross throws its own MvxIoCResolveException here; this stub throws
                // InvalidOperationException instead.
                throw new InvalidOperationException($"MvvmCross IoC: nothing is registered for {type.FullName}");
            }

            // Runs outside the lock: building one service may resolve others.
            return resolver();
        }

        public bool CanResolve<T>()
        {
            return CanResolve(typeof(T));
        }

        public void RegisterType<T>(Func<T> constructor)
        {
            Register(typeof(T), () => constructor());
        }

        public void RegisterSingleton<T>(T instance)
        {
            Register(typeof(T), () => instance);
        }

        public void RegisterSingleton<T>(Func<T> constructor)
        {
            var singleton = new LazySingleton(typeof(T), () => constructor());
            Register(typeof(T), singleton.Get);
        }

        public object IoCConstruct(Type type)
        {
            var constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new InvalidOperationException($"MvvmCross IoC: {type.FullName} has no public constructor");
            }

            var arguments = constructor.GetParameters()
                .Select(p => ResolveArgument(type, p))
                .ToArray();
            try
            {
                return constructor.Invoke(arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private object ResolveArgument(Type owner, ParameterInfo parameter)
        {
            if (!CanResolve(parameter.ParameterType))
            {
                throw new InvalidOperationException(
                    $"MvvmCross IoC: nothing is registered for {parameter.ParameterType.FullName}, " +
                    $"needed by parameter '{parameter.Name}' of {owner.FullName}'s constructor");
            }

            return Resolve(parameter.ParameterType);
        }

        private bool CanResolve(Type type)
        {
            lock (gate)
            {
                return resolvers.ContainsKey(type);
            }
        }

        private void Register(Type type, Func<object> resolver)
        {
            lock (gate)
            {
                resolvers[type] = resolver;
            }
        }

        // Builds its instance on the first Get, once; other threads wait for it, and a
        // re-entrant Get on the building thread means a dependency cycle.
        private sealed class LazySingleton
        {
            private readonly object gate = new object();
            private readonly Type type;
            private Func<object> constructor;
            private object instance;
            private bool building;

            public LazySingleton(Type type, Func<object> constructor)
            {
                this.type = type;
                this.constructor = constructor;
            }

            public object Get()
            {
                lock (gate)
                {
                    if (constructor == null)
                    {
                        return instance;
                    }

                    if (building)
                    {
                        throw new InvalidOperationException($"MvvmCross IoC: {type.FullName} depends on itself");
                    }

                    building = true;
                    try
                    {
                        instance = constructor();
                        constructor = null;
                    }
                    finally
                    {
                        building = false;
                    }

                    return instance;
                }
            }
        }
    }
}
