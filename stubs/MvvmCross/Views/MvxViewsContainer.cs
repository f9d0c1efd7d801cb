// Stands in for MvvmCross's views container: the view model to view table, the only lookup.
using System;
using System.Collections.Generic;

namespace MvvmCross.Views
{
    /// <summary>
    /// One table maps view model types to view types. AddAll overwrites existing keys, and an
    /// unmapped type throws KeyNotFoundException.
    /// </summary>
    public interface IMvxViewsContainer
    {
        void AddAll(IDictionary<Type, Type> viewModelViewLookup);

        Type GetViewType(Type viewModelType);
    }

    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly object gate = new object();
        private readonly Dictionary<Type, Type> views = new Dictionary<Type, Type>();

        public void AddAll(IDictionary<Type, Type> viewModelViewLookup)
        {
            lock (gate)
            {
                foreach (var pair in viewModelViewLookup)
                {
                    views[pair.Key] = pair.Value;
                }
            }
        }

        public Type GetViewType(Type viewModelType)
        {
            lock (gate)
            {
                if (views.TryGetValue(viewModelType, out var viewType))
                {
                    return viewType;
                }
            }

            throw new KeyNotFoundException($"MvvmCross: no view is registered for {viewModelType.FullName}");
        }
    }
}
