/*
 * Starts the rate-and-review flow, which is awaitable.
 */
using System.Threading.Tasks;

namespace VisualStimulation.Core.Services.Interfaces
{
    public interface IRateAndReviewService
    {
        Task RateAndReview();
    }
}
