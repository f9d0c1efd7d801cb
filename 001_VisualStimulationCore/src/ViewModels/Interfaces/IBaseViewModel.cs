namespace VisualStimulation.Core.ViewModels.Interfaces
{
    /// <summary>
    /// What a page reads from its view model whatever the view model's navigation parameter type.
    /// </summary>
    public interface IBaseViewModel
    {
        string PageName { get; }
    }
}
