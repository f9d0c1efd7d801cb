// Stand-in for the Android platform of Xamarin.Forms (Xamarin.Forms.Platform.Android.Platform):
// it sends Appearing / Disappearing to pages as they are shown or replaced, creates the registered
// renderers of the elements it shows, and draws the screen as text: each shown page with its type,
// title, texts, images and list rows, numbering what can be touched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using FFImageLoading.Forms;
using PanCardView;
using Xamarin.Forms.Internals;
using XamEffects;

namespace Xamarin.Forms.Platform.Android
{
    public class Platform
    {
        private static readonly ConditionalWeakTable<object, View> ItemViews = new ConditionalWeakTable<object, View>();
        private static readonly ConditionalWeakTable<VisualElement, StrongBox<IVisualElementRenderer>> Renderers =
            new ConditionalWeakTable<VisualElement, StrongBox<IVisualElementRenderer>>();

        private readonly Application application;
        private readonly List<Touchable> touchables = new List<Touchable>();
        private StringBuilder lines;
        private HashSet<Page> shownPages = new HashSet<Page>();

        internal Platform(Activity activity, Application application)
        {
            Activity = activity;
            this.application = application;
        }

        internal Activity Activity { get; }

        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            // When no renderer is registered for the element, this stub stores and returns null,
            // whereas Xamarin.Forms falls back to a default renderer.
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
            renderer?.SetElement(element);
            Renderers.AddOrUpdate(element, new StrongBox<IVisualElementRenderer>(renderer));
            return renderer;
        }

        public static IVisualElementRenderer GetRenderer(VisualElement element) =>
            Renderers.TryGetValue(element, out var renderer) ? renderer.Value : null;

        /// <summary>
        /// Brings the pages' appearance up to date, then prints the screen when it changed.
        /// </summary>
        internal void Refresh()
        {
            for (var i = 0; i < 10 && SendAppearances(); i++)
            {
            }

            var screen = Render();
            if (screen != global::Android.StandIn.Device.Current.Screen)
            {
                global::Android.StandIn.Device.Current.Screen = screen;
                Console.Write(screen);
            }
        }

        internal void Touch(string verb, int number, double? value)
        {
            var touch = number >= 1 && number <= touchables.Count ? touchables[number - 1] : null;
            if (verb == "tap" && touch?.Tap != null)
            {
                touch.Tap();
            }
            else if (verb == "slide" && touch?.Slide != null && value.HasValue)
            {
                touch.Slide(value.Value);
            }
            else if (verb == "pull" && touch?.Pull != null)
            {
                touch.Pull();
            }
            else
            {
                Console.WriteLine(touch == null ? $"There is no item {number} on the screen." : $"Item {number} cannot take {verb}.");
            }
        }

        private static void Collect(Page page, ICollection<Page> pages)
        {
            if (page == null)
            {
                return;
            }

            pages.Add(page);
            if (page is MasterDetailPage root)
            {
                Collect(root.Master, pages);
                Collect(root.Detail, pages);
            }
            else if (page is NavigationPage navigation)
            {
                Collect(navigation.CurrentPage, pages);
            }
        }

        private static string Describe(Page page) => $"{page.GetType().Name} \"{page.Title}\"";

        private static string Describe(ImageSource source)
        {
            switch (source)
            {
                case null:
                    return "(none)";
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                default:
                    return source.ToString();
            }
        }

        private static string Describe(Label label)
        {
            var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;

            // Icon-font glyphs (the private use area) print as their code.
            text = Regex.Replace(text ?? string.Empty, "[\uE000-\uF8FF]", m => $"\\u{(int)m.Value[0]:x4}");
            return $"\"{text}\""
                + (label.TextColor == Color.Default ? string.Empty : " " + label.TextColor.ToHex())
                + (label.Opacity < 1 ? $" (opacity {label.Opacity})" : string.Empty);
        }

        private View ItemView(ItemsView items, object item)
        {
            return ItemViews.GetValue(item, i =>
            {
                var view = items.ItemTemplate?.CreateContent() as View ?? new Label { Text = i?.ToString() };
                view.BindingContext = i;
                view.Parent = items;
                return view;
            });
        }

        private void Line(int depth, string text) => lines.Append(' ', depth * 2).AppendLine(text);

        private string Render()
        {
            touchables.Clear();
            lines = new StringBuilder("---- screen ----" + Environment.NewLine);
            RenderPage(application.MainPage, 0);
            return lines.ToString();
        }

        private void RenderList(ListView list, int depth)
        {
            Line(depth, Number("list" + (list.IsRefreshing ? " (refreshing)" : string.Empty), new Touchable { Pull = () => list.BeginRefresh() }));
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                var row = i;
                Line(depth + 1, Number("row", new Touchable { Tap = () => ((IListViewController)list).NotifyRowTapped(row, cell) }));
                RenderView((cell as ViewCell)?.View, depth + 2);
            }
        }

        private void RenderPage(Page page, int depth)
        {
            switch (page)
            {
                case null:
                    return;
                case MasterDetailPage root:
                    Line(depth, Describe(root));
                    var state = root.IsPresented ? "open" : "closed";
                    Line(depth + 1, Number($"menu {Describe(root.Master?.IconImageSource)} {state}", new Touchable { Tap = () => root.IsPresented = !root.IsPresented }));
                    if (root.IsPresented)
                    {
                        RenderPage(root.Master, depth + 1);
                    }

                    RenderPage(root.Detail, depth + 1);
                    return;
                case NavigationPage navigation:
                    if (NavigationPage.GetHasNavigationBar(navigation.CurrentPage))
                    {
                        var back = navigation.Navigation.NavigationStack.Count > 1 ? " (back arrow)" : string.Empty;
                        Line(depth, $"title bar: {navigation.CurrentPage.Title}{back}");
                    }

                    RenderPage(navigation.CurrentPage, depth);
                    return;
                case ContentPage content:
                    Line(depth, Describe(content));
                    RenderView(content.Content, depth + 1);
                    return;
                default:
                    Line(depth, Describe(page));
                    return;
            }
        }

        private void RenderView(View view, int depth)
        {
            if (view == null || !view.IsVisible)
            {
                return;
            }

            if (!Renderers.TryGetValue(view, out _))
            {
                CreateRendererWithContext(view, Activity);
            }

            var tap = Commands.GetTap(view);
            if (tap == null)
            {
                RenderContent(view, depth);
                return;
            }

            // A touchable container: its content goes on its line when nothing in it is touchable.
            var header = Number("tap", new Touchable { Tap = () => tap.Execute(null) });
            var start = lines.Length;
            RenderContent(view, depth + 1);
            var content = lines.ToString(start, lines.Length - start);
            if (!Regex.IsMatch(content, @"\[\d+\]"))
            {
                lines.Length = start;
                var inline = string.Join(" ", content.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()));
                Line(depth, header.Replace("tap", inline));
            }
            else
            {
                lines.Insert(start, new string(' ', depth * 2) + header + Environment.NewLine);
            }
        }

        private void RenderContent(View view, int depth)
        {
            switch (view)
            {
                case Label label:
                    Line(depth, Describe(label));
                    return;
                case Image image:
                    Line(depth, "image " + Describe(image.Source));
                    return;
                case CachedImage image:
                    Line(depth, "image " + Describe(image.Source));
                    return;
                case Button button:
                    var disabled = button.IsEnabled ? string.Empty : " (disabled)";
                    Line(depth, Number($"button \"{button.Text}\"{disabled}", new Touchable { Tap = () => ((IButtonController)button).SendClicked() }));
                    return;
                case CheckBox box:
                    Line(depth, Number("checkbox " + (box.IsChecked ? "on" : "off"), new Touchable { Tap = () => box.IsChecked = !box.IsChecked }));
                    return;
                case Slider slider:
                    var enabled = slider.IsEnabled ? string.Empty : " (disabled)";
                    Line(depth, Number($"slider {slider.Value} ({slider.Minimum} to {slider.Maximum}){enabled}", new Touchable { Slide = v => slider.Value = v }));
                    return;
                case ListView list:
                    RenderList(list, depth);
                    return;
                case ItemsView items:
                    foreach (var item in items.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
                    {
                        RenderView(ItemView(items, item), depth);
                    }

                    return;
                case BoxView _:
                    return;
                case CardsView cards:
                    var count = cards.ItemsSource?.Cast<object>().Count() ?? 0;
                    Line(depth, $"cards {cards.SelectedIndex + 1} of {count}");
                    break;
            }

            foreach (var child in ((IElementController)view).LogicalChildren.OfType<View>())
            {
                RenderView(child, depth);
            }
        }

        private bool SendAppearances()
        {
            var pages = new List<Page>();
            Collect(application.MainPage, pages);
            var gone = shownPages.Where(p => !pages.Contains(p)).ToList();
            var come = pages.Where(p => !shownPages.Contains(p)).ToList();
            shownPages = new HashSet<Page>(pages);
            gone.ForEach(p => p.SendDisappearing());
            come.ForEach(p => p.SendAppearing());
            return gone.Count + come.Count > 0;
        }

        private string Number(string text, Touchable touch)
        {
            touchables.Add(touch);
            return $"[{touchables.Count}] {text}";
        }

        private class Touchable
        {
            public Action Pull { get; set; }

            public Action<double> Slide { get; set; }

            public Action Tap { get; set; }
        }
    }
}
