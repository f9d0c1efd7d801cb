/*
 * Opens this app's store listing by sending a view intent for a market: URI built from the package
 * name. The new-task flag lets a non-activity context, such as the application context, start that
 * activity.
 */
using System.Threading.Tasks;


using Android.Content;
using Android.Net;

using VisualStimulation.Core.Services.Interfaces;

namespace VisualStimulation.Droid.Services
{
    public class RateAndReviewService : IRateAndReviewService
    {
        private readonly Context context;

        public RateAndReviewService(Context context)
        {
            this.context = context;
        }
        #region IRateAndReviewService implementation

        public Task RateAndReview()
        {
            var uri = Uri.Parse("market://details?id=" + context.PackageName);
            var intent = new Intent(Intent.ActionView, uri);
            intent.AddFlags(ActivityFlags.NewTask);
            // If no installed app handles market: URIs, the ActivityNotFoundException is swallowed
            // and the task still completes.
            try
            {
                context.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            { 
            }
            return Task.CompletedTask;
        }
        #endregion
    }
}
