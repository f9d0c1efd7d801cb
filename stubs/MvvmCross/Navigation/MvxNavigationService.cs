// Stands in for MvvmCross's navigation service: builds view models by IoC, runs their
// Prepare/Initialize, and hands them to the presenter with the view from the views table.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Logging;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// Navigation builds the view model through IoC, calls Prepare, awaits Initialize, then passes
    /// it and its mapped view to the presenter. Each run is bracketed by the current
    /// SynchronizationContext's operation count.
    /// </summary>
    public interface IMvxNavigationService
    {
        Task Navigate<TViewModel>() where TViewModel : IMvxViewModel;

        Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>;

        Task<bool> Close(IMvxViewModel viewModel);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly IMvxViewsContainer viewsContainer;
        private readonly IMvxViewPresenter presenter;

        public MvxNavigationService(IMvxViewsContainer viewsContainer, IMvxViewPresenter presenter)
        {
            this.viewsContainer = viewsContainer;
            this.presenter = presenter;
        }

        public Task Navigate<TViewModel>() where TViewModel : IMvxViewModel
        {
            return Run(() => Show<TViewModel>(viewModel => viewModel.Prepare()));
        }

        public Task Navigate<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>
        {
            return Run(() => Show<TViewModel>(viewModel => viewModel.Prepare(param)));
        }

        public Task<bool> Close(IMvxViewModel viewModel)
        {
            return Run(() =>
            {
                MvxLog.Write("close " + viewModel.GetType().Name);
                return presenter.Close(viewModel);
            });
        }

        private async Task Show<TViewModel>(Action<TViewModel> prepare) where TViewModel : IMvxViewModel
        {
            MvxLog.Write("navigate to " + typeof(TViewModel).Name);
            var viewType = viewsContainer.GetViewType(typeof(TViewModel));
            var viewModel = (TViewModel)Mvx.IoCProvider.IoCConstruct(typeof(TViewModel));
            prepare(viewModel);
            // This stub awaits Initialize before showing the view; MvvmCross starts it and
            // presents without waiting.
            await viewModel.Initialize();
            await presenter.Show(viewModel, viewType);
        }

        // Tells the current synchronization context that an operation is in flight for the whole
        // run, so a UI loop knows about navigations nobody awaits.
        private static async Task Run(Func<Task> operation)
        {
            await Run(async () =>
            {
                await operation();
                return true;
            });
        }

        private static async Task<T> Run<T>(Func<Task<T>> operation)
        {
            var context = SynchronizationContext.Current;
            context?.OperationStarted();
            try
            {
                return await operation();
            }
            finally
            {
                context?.OperationCompleted();
            }
        }
    }
}
