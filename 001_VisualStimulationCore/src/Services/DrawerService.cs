/*
 * Shares whether the drawer menu is open as an observable stream; UpdateIsPresented pushes new
 * values to subscribers such as the stimulation view model.
 */
namespace VisualStimulation.Core.Services
{
    using System;
    using System.Reactive.Subjects;
    using VisualStimulation.Core.Services.Interfaces;

    /// <summary>
    /// Provides trigger for detecting update of IsPresented
    /// </summary>
    public class DrawerService : IDrawerService
    {
        /// <summary>
        /// A BehaviorSubject starting at false replays the latest value to each new subscriber.
        /// </summary>
        public IObservable<bool> IsPresented { get; } = new BehaviorSubject<bool>(false);

        public void UpdateIsPresented(bool isPresented)
        {
            (this.IsPresented as BehaviorSubject<bool>)?.OnNext(isPresented);
        }
    }
}
