/*
 * Compiled XAML page code-behind, shown by MvvmCross as a content page.
 */
using MvvmCross.Forms.Presenters.Attributes;
using VisualStimulation.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxContentPagePresentation]
    public partial class InAppProductPreviewPage
    {
        public InAppProductPreviewPage()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Gives null, not an exception, when the view model is another type.
        /// </summary>
        InAppProductPreviewViewModel CurrentViewModel => ViewModel as InAppProductPreviewViewModel;
    }
}
