/*
 * Links to the platform effect registered under the given group-qualified name.
 */
using Xamarin.Forms;

namespace VisualStimulation.UI.Effects
{
  public class SliderEffects : RoutingEffect
  {
    public SliderEffects() : base("VisualStimulationEffects.SliderEffects")
    {
    }
  }
}
