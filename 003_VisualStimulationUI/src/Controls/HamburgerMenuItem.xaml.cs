/*
 * Builds a menu-entry view from its XAML and, on UWP only, attaches a tap recognizer whose command
 * comes from a TapCommand property on the view's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamEffects;

namespace VisualStimulation.UI.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HamburgerMenuItem : ContentView
    {
        public HamburgerMenuItem ()
		{
			InitializeComponent ();

			if (Device.RuntimePlatform == Device.UWP)
            {
                var gestureRecognizer = new TapGestureRecognizer();
                // The OneTime mode reads TapCommand when the binding context is applied, so
                // replacing the command on the context later leaves the recognizer with the old
                // one.
                gestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, "TapCommand", BindingMode.OneTime);

				HamburgerMenuItemContainer.GestureRecognizers.Add(gestureRecognizer);
            }
		}
	}
}
