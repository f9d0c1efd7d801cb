/*
 * Result of an operation: a success flag plus error text.
 */
namespace VisualStimulation.Core.Models.Results
{
    public class ResultBase
    {
        public string Error { get; set; }

        public bool IsSuccess { get; set; }
    }
}
