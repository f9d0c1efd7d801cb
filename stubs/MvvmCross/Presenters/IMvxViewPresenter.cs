// Stands in for MvvmCross's view presenter interface: shows and closes views for view models.
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        Task<bool> Show(IMvxViewModel viewModel, Type viewType);

        Task<bool> Close(IMvxViewModel viewModel);
    }
}
