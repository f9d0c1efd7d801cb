/*
 * A content view whose bindable flag, defaulting to true, decides whether its image keeps its
 * transformations. Setting the flag to false finds the CachedImage that is the first child of the
 * first StackLayout child and clears that image's transformation list.
 */
using System.Linq;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsItem : ContentView
    {
        public static readonly BindableProperty ImageHasCircularTransformProperty =
            BindableProperty.Create(nameof(ImageHasCircularTransform), typeof(bool), typeof(DetailsItem), true,
                propertyChanged: ImageHasCircularTransformChanged);

        public DetailsItem()
        {
            InitializeComponent();
        }

        public bool ImageHasCircularTransform
        {
            get => (bool)GetValue(ImageHasCircularTransformProperty);
            set => SetValue(ImageHasCircularTransformProperty, value);
        }

        private static void ImageHasCircularTransformChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is DetailsItem view))
            {
                return;
            }

            // Only a change to false acts here. A later change back to true adds no
            // transformations back.
            if ((bool)newValue == false)
            {
                // Each null-conditional step gives null if the first children are missing or of
                // another type, so the clear is skipped.
                var image = (view.Children?.FirstOrDefault() as StackLayout)?.Children?.FirstOrDefault() as CachedImage;

                image?.Transformations?.Clear();
            }
        }
    }
}
