/*
 * Supplies XAML text from TranslateService, looked up by the key given in Text.
 */
using System;
using VisualStimulation.UI.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VisualStimulation.UI.MarkupExtensions
{
  [ContentProperty("Text")]
  public class TranslateExtension : IMarkupExtension
  {
    public object ProvideValue(IServiceProvider serviceProvider)
    {
      // A missing key yields an empty string, so no lookup happens.
      if (Text == null) return string.Empty;
      return TranslateService.GetResource(Text);
    }

    public string Text { get; set; }
  }
}
