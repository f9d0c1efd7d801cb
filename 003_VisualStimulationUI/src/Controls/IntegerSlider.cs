/*
 * Slider that snaps every value change to the nearest multiple of StepValue by rounding in its own
 * ValueChanged handler and writing the snapped value back.
 */
using System;
using Xamarin.Forms;

namespace VisualStimulation.UI.Controls
{
    public class IntegerSlider : Slider
    {
        /// <summary>
        /// Defaults to 1, snapping to whole numbers.
        /// </summary>
        public static readonly BindableProperty StepValueProperty =
            BindableProperty.Create(nameof(StepValue), typeof(double), typeof(IntegerSlider), 1.0, BindingMode.TwoWay);

        public IntegerSlider()
        {
            ValueChanged += OnSliderValueChanged;
        }

        public double StepValue
        {
            get => (double)GetValue(StepValueProperty);
            set => SetValue(StepValueProperty, value);
        }

        private void OnSliderValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Math.Round rounds midpoints to even: with StepValue 0.5, NewValue 1.3 gives 2.6 and
            // rounds to 3, so Value becomes 1.5, while 1.25 gives 2.5, which rounds to 2, so Value
            // becomes 1.0.
            var newStep = Math.Round(e.NewValue / StepValue);
            Value = newStep * StepValue;
        }
    }
}
