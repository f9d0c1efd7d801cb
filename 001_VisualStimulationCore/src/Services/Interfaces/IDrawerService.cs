/*
 * Exposes the drawer's open state as an observable stream that UpdateIsPresented pushes into.
 */
using System;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IDrawerService
    {
        IObservable<bool> IsPresented { get; }

        void UpdateIsPresented(bool isPresented);
    }
}
