using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Presenters.Attributes;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxMasterDetailPagePresentation(Position = MasterDetailPosition.Detail, NoHistory = true)]
    public partial class AboutPage : BaseContentPage
    {
        public AboutPage()
        {
            // The named containers are created here, so this call must come before any recognizer
            // is added.
            InitializeComponent();

            #region UWP

            // Only UWP gets these recognizers in code, so on other platforms the containers
            // respond to taps only through whatever the XAML declares.
            if (Device.RuntimePlatform == "UWP")
            {
                var TapGestureRecognizerTalnonorWebsite = new TapGestureRecognizer();
                // The path is resolved against the inherited BindingContext, so the view model
                // must expose a command with exactly this name; otherwise the binding fails
                // silently and taps do nothing.
                TapGestureRecognizerTalnonorWebsite.SetBinding(TapGestureRecognizer.CommandProperty, "AlicjasWebsiteTappedCommand");

                var TapGestureRecognizerFeedbackEmail = new TapGestureRecognizer();
                TapGestureRecognizerFeedbackEmail.SetBinding(TapGestureRecognizer.CommandProperty, "FeedbackEmailTappedCommand");

                var TapGestureRecognizerPrivacyPolicy = new TapGestureRecognizer();
                TapGestureRecognizerPrivacyPolicy.SetBinding(TapGestureRecognizer.CommandProperty, "PrivacyPolicyTappedCommand");

                FeedbackEmailContainer.GestureRecognizers.Add(TapGestureRecognizerFeedbackEmail);
                AlicjasWebsiteContainer.GestureRecognizers.Add(TapGestureRecognizerTalnonorWebsite);
                PrivacyPolicyContainer.GestureRecognizers.Add(TapGestureRecognizerPrivacyPolicy);
            }

            #endregion
        }
    }
}
