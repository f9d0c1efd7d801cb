/*
 * Builds an about page entirely in code: two tappable credit sections with bound detail views,
 * translation credits, a bound version label, and a privacy-policy link pinned in an auto-sized
 * bottom row. Each tappable area gets a touch-highlight colour and a one-time command binding by
 * name from the page's binding context. On UWP, the constructor also attaches tap gesture
 * recognizers bound to the same command names. Resources are resolved from the page dictionary
 * first and then the application dictionary, so page-level entries must be added before anything
 * that looks them up.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Analytics;
using MvvmCross.Forms.Presenters.Attributes;
using VisualStimulation.Core.Common;
using VisualStimulation.Core.ViewModels;
using VisualStimulation.UI.Controls;
using VisualStimulation.UI.MarkupExtensions;
using XamEffects;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxMasterDetailPagePresentation(Position = MasterDetailPosition.Detail, NoHistory = true)]
    public partial class AboutPage : BaseContentPage
    {
        private StackLayout AlicjasWebsiteContainer;
        private StackLayout FeedbackEmailContainer;
        private Grid PrivacyPolicyContainer;

        public AboutPage()
        {
            // Must run before the UWP block, because the three containers it touches are only
            // created inside InitializeComponent and would still be null otherwise.
            InitializeComponent();

            #region UWP

            if (Device.RuntimePlatform == Device.UWP)
            {
                var TapGestureRecognizerTalnonorWebsite = new TapGestureRecognizer();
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

        /// <summary>
        /// Page resources are registered first so that later lookups of the translation margin and
        /// language-name style find them here rather than falling through to the application
        /// dictionary.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("TranslationItemMargin", new Thickness(
                FindResource<double>("StandardSpacing"),
                FindResource<double>("HalfStandardSpacing"),
                FindResource<double>("StandardSpacing"),
                FindResource<double>("HalfStandardSpacing")));

            var languageNameStyle = new Style(typeof(Label))
            {
                BasedOn = FindResource<Style>("StandardTextStyle")
            };
            languageNameStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource<object>("White") });
            languageNameStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = FindResource<object>("MediumFontSize") });
            Resources.Add("TranslationLanguageNameStyle", languageNameStyle);

            BackgroundColor = FindResource<Color>("Black");

            FeedbackEmailContainer = new StackLayout();
            MakeTappable(FeedbackEmailContainer, "FeedbackEmailTappedCommand");
            FeedbackEmailContainer.Children.Add(CreateTitleLabel("Author", "StandardMarginLeftRightAndBottom"));
            FeedbackEmailContainer.Children.Add(CreateDetailsItem("BraderexsDetails"));

            AlicjasWebsiteContainer = new StackLayout();
            MakeTappable(AlicjasWebsiteContainer, "AlicjasWebsiteTappedCommand");
            AlicjasWebsiteContainer.Children.Add(CreateTitleLabel("DesignAndArtWork", "StandardMarginAll"));
            AlicjasWebsiteContainer.Children.Add(CreateDetailsItem("AlviraArtDetails"));

            var versionLabel = new Label
            {
                Style = FindResource<Style>("SubtitleTextStyle"),
                Margin = FindResource<Thickness>("StandardMarginLeftRightAndBottom")
            };
            versionLabel.SetBinding(Label.TextProperty, "Version");

            var itemsLayout = new StackLayout
            {
                Children =
                {
                    FeedbackEmailContainer,
                    CreateSeparator(),
                    AlicjasWebsiteContainer,
                    CreateSeparator(),
                    CreateTitleLabel("Translations", "StandardMarginLeftRightAndTop"),
                    CreateTranslationItem("PolishLanguage", Constants.BraderexsName, "FeedbackEmailTappedCommand"),
                    CreateTranslationItem("PortugueseLanguage", "Dorlerio Evtedex Mivovel", "RenatasTranslationTappedCommand"),
                    CreateSeparator(),
                    CreateTitleLabel("Version", "StandardMarginLeftRightAndTop"),
                    versionLabel
                }
            };

            var scrollView = new ScrollView
            {
                Padding = FindResource<Thickness>("StandardMarginTop"),
                Content = itemsLayout
            };

            PrivacyPolicyContainer = new Grid
            {
                Padding = FindResource<Thickness>("DoubleMarginTopBottom")
            };
            Grid.SetRow(PrivacyPolicyContainer, 1);
            MakeTappable(PrivacyPolicyContainer, "PrivacyPolicyTappedCommand");
            PrivacyPolicyContainer.Children.Add(new Label
            {
                Style = FindResource<Style>("SubtitleTextStyle"),
                TextDecorations = TextDecorations.Underline,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = Translate("PrivacyPolicy")
            });

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition());
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.Children.Add(scrollView);
            rootGrid.Children.Add(PrivacyPolicyContainer);

            Content = rootGrid;
        }

        private Label CreateTitleLabel(string textKey, string marginKey)
        {
            return new Label
            {
                Style = FindResource<Style>("TitleTextStyle"),
                Margin = FindResource<Thickness>(marginKey),
                Text = Translate(textKey),
                TextColor = FindResource<Color>("White")
            };
        }

        private BoxView CreateSeparator()
        {
            return new BoxView { Style = FindResource<Style>("SeparatorStyle") };
        }

        private DetailsItem CreateDetailsItem(string detailsPath)
        {
            var detailsItem = new DetailsItem();
            // Binding the BindingContext to a path makes the details view bind against that
            // sub-object of the page's view model instead of the view model itself.
            detailsItem.SetBinding(BindingContextProperty, detailsPath);
            return detailsItem;
        }

        /// <summary>
        /// Produces a label reading "&lt;translated language&gt;: &lt;name&gt;", with only the name
        /// underlined, inside a zero-spacing container that carries the tap command.
        /// </summary>
        private StackLayout CreateTranslationItem(string languageKey, string translatorName, string commandPath)
        {
            var languageNameStyle = FindResource<Style>("TranslationLanguageNameStyle");

            var container = new StackLayout { Spacing = 0 };
            MakeTappable(container, commandPath);

            var formattedText = new FormattedString();
            formattedText.Spans.Add(new Span { Text = Translate(languageKey), Style = languageNameStyle });
            formattedText.Spans.Add(new Span { Text = ": ", Style = languageNameStyle });
            formattedText.Spans.Add(new Span
            {
                Text = translatorName,
                Style = FindResource<Style>("SubtitleTextStyle"),
                TextDecorations = TextDecorations.Underline
            });

            container.Children.Add(new Label
            {
                Margin = FindResource<Thickness>("TranslationItemMargin"),
                FormattedText = formattedText
            });
            return container;
        }

        private void MakeTappable(View view, string commandPath)
        {
            view.SetValue(TouchEffect.ColorProperty, FindResource<Color>("Red"));
            // OneTime means the command is read once when the binding context is applied, so
            // replacing the command property later is not picked up.
            view.SetBinding(Commands.TapProperty, new Binding(commandPath, BindingMode.OneTime));
        }

        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// A local hit is returned before the application-wide lookup; in either case the cast
        /// throws if the stored value is not of type T.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            return (T)Application.Current.Resources[key];
        }
    }
}
