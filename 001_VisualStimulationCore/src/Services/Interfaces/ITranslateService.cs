/*
 * Maps a resource key to display text.
 */
namespace VisualStimulation.Core.Services.Interfaces
{
    public interface ITranslateService
    {
        string Translate(string resourceKey);
    }
}
