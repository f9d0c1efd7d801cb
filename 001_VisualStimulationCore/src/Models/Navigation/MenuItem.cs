/*
 * Bindable entry of the navigation menu. Tapping it runs the NavigateToAsync callback with this
 * item, and does nothing if no callback is set. IsSelected raises a change notification so the
 * view can highlight the item.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace VisualStimulation.Core.Models.Navigation
{
    public class MenuItem : MvxNotifyPropertyChanged
    {
        private bool isSelected;
        private ICommand tapCommand;

        public string Icon { get; set; }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        public Func<MenuItem, Task> NavigateToAsync { get; set; }

        /// <summary>
        /// Created lazily on first read, then reused; it has no can-execute check, so it is always
        /// enabled.
        /// </summary>
        public ICommand TapCommand
            => tapCommand ?? (tapCommand = new MvxCommand(ExecuteTapCommand));

        public string Title { get; set; }

        /// <summary>
        /// async void, so Execute returns at the first await and does not wait for navigation to
        /// finish.
        /// </summary>
        private async void ExecuteTapCommand()
        {
            if (NavigateToAsync == null)
            {
                return;
            }

            await NavigateToAsync(this);
        }
    }
}
