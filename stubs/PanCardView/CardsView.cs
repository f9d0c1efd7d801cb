// Stand-in for PanCardView CardsView: shows one card (the current item's view) and runs the slideshow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace PanCardView;

/// <summary>
/// Shows only the current item's card. The card is built from ItemTemplate with the item as its
/// binding context, or is the item itself when that is a View. The whole list is re-read on any
/// collection change, and SelectedIndex is clamped into range. There is no panning or swiping, so
/// cards change only through SelectedIndex or the slideshow timer, which re-arms whenever either of
/// its two settings changes.
/// </summary>
public class CardsView : ContentView
{
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CardsView), null,
            propertyChanged: (b, o, n) => ((CardsView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

    public static readonly BindableProperty ItemTemplateProperty =
        BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CardsView), null,
            propertyChanged: (b, o, n) => ((CardsView)b).ShowCurrentCard());

    public static readonly BindableProperty SelectedIndexProperty =
        BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(CardsView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CardsView)b).ShowCurrentCard());

    public static readonly BindableProperty IsCyclicalProperty =
        BindableProperty.Create(nameof(IsCyclical), typeof(bool), typeof(CardsView), false);

    public static readonly BindableProperty IsAutoInteractionRunningProperty =
        BindableProperty.Create(nameof(IsAutoInteractionRunning), typeof(bool), typeof(CardsView), false,
            propertyChanged: (b, o, n) => ((CardsView)b).ArmSlideShow());

    /// <summary>
    /// This stub stores the value but never reads it, so slideshow moves switch cards at once; the
    /// library animates them when it is true.
    /// </summary>
    public static readonly BindableProperty IsAutoNavigatingAnimationEnabledProperty =
        BindableProperty.Create(nameof(IsAutoNavigatingAnimationEnabled), typeof(bool), typeof(CardsView), false);

    public static readonly BindableProperty SlideShowDurationProperty =
        BindableProperty.Create(nameof(SlideShowDuration), typeof(int), typeof(CardsView), 0,
            propertyChanged: (b, o, n) => ((CardsView)b).ArmSlideShow());

    private List<object> items = new List<object>();
    private object shownItem;
    private DataTemplate shownTemplate;
    private bool hasShownCard;

    // Bumped whenever the slideshow is re-armed, so a callback of an older timer stops itself.
    private int slideShowGeneration;

    public IEnumerable ItemsSource
    {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public DataTemplate ItemTemplate
    {
        get => (DataTemplate)GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }

    /// <summary>
    /// The current card; kept within the items (-1 when there are none).
    /// </summary>
    public int SelectedIndex
    {
        get => (int)GetValue(SelectedIndexProperty);
        set => SetValue(SelectedIndexProperty, value);
    }

    public bool IsCyclical
    {
        get => (bool)GetValue(IsCyclicalProperty);
        set => SetValue(IsCyclicalProperty, value);
    }

    public bool IsAutoInteractionRunning
    {
        get => (bool)GetValue(IsAutoInteractionRunningProperty);
        set => SetValue(IsAutoInteractionRunningProperty, value);
    }

    public bool IsAutoNavigatingAnimationEnabled
    {
        get => (bool)GetValue(IsAutoNavigatingAnimationEnabledProperty);
        set => SetValue(IsAutoNavigatingAnimationEnabledProperty, value);
    }

    /// <summary>
    /// Milliseconds between slideshow moves; 0 or less means no slideshow.
    /// </summary>
    public int SlideShowDuration
    {
        get => (int)GetValue(SlideShowDurationProperty);
        set => SetValue(SlideShowDurationProperty, value);
    }

    private void OnItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
    {
        if (oldSource is INotifyCollectionChanged oldObservable)
        {
            oldObservable.CollectionChanged -= OnCollectionChanged;
        }

        if (newSource is INotifyCollectionChanged newObservable)
        {
            newObservable.CollectionChanged += OnCollectionChanged;
        }

        ReloadItems();
    }

    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => ReloadItems();

    private void ReloadItems()
    {
        items = ItemsSource?.Cast<object>().ToList() ?? new List<object>();
        ShowCurrentCard();
    }

    /// <summary>
    /// Brings SelectedIndex into range (which calls back here) and shows that item's view.
    /// </summary>
    private void ShowCurrentCard()
    {
        var index = items.Count == 0 ? -1 : Math.Max(0, Math.Min(SelectedIndex, items.Count - 1));
        if (index != SelectedIndex)
        {
            SelectedIndex = index;
            return;
        }

        if (index < 0)
        {
            hasShownCard = false;
            shownItem = null;
            shownTemplate = null;
            Content = null;
            return;
        }

        var item = items[index];
        var template = ItemTemplate;
        if (hasShownCard && ReferenceEquals(item, shownItem) && ReferenceEquals(template, shownTemplate))
        {
            return;
        }

        View view;
        if (template != null)
        {
            view = template.CreateContent() as View;
            if (view != null)
            {
                view.BindingContext = item;
            }
        }
        else
        {
            view = item as View;
        }

        hasShownCard = true;
        shownItem = item;
        shownTemplate = template;
        Content = view;
    }

    private void ArmSlideShow()
    {
        var generation = ++slideShowGeneration;
        var duration = SlideShowDuration;
        if (!IsAutoInteractionRunning || duration <= 0)
        {
            return;
        }

        Device.StartTimer(TimeSpan.FromMilliseconds(duration), () =>
        {
            if (generation != slideShowGeneration)
            {
                return false;
            }

            MoveNext();
            return true;
        });
    }

    /// <summary>
    /// Next card; after the last one it wraps to the first when cyclical, else stays.
    /// </summary>
    private void MoveNext()
    {
        if (items.Count == 0)
        {
            return;
        }

        var next = SelectedIndex + 1;
        if (next >= items.Count)
        {
            if (!IsCyclical)
            {
                return;
            }

            next = 0;
        }

        SelectedIndex = next;
    }
}
