namespace VisualStimulation.Core.Services.Interfaces
{
    /// <summary>
    /// Marks a class as the parameter a view model is prepared with when navigated to.
    /// </summary>
    public interface INavigationParameters
    {
    }
}
