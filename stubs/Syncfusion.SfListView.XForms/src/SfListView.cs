// Stand-in for Syncfusion.ListView.XForms.SfListView (not served by the registry): a ContentView whose
// StackLayout holds one view per shown item, made from the templates; items are grouped by the
// DataSource's GroupDescriptors. Taps and holds come from the platform through SendItemTapped and
// SendItemHolding; Loaded is raised once, when the page the list sits in first appears.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Syncfusion.DataSource;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).Render());

        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).Render());

        public static readonly BindableProperty FooterTemplateProperty =
            BindableProperty.Create(nameof(FooterTemplate), typeof(DataTemplate), typeof(SfListView), null,
                propertyChanged: (b, o, n) => ((SfListView)b).Render());

        /// <summary>
        /// Every shown item gets a view of its own, made again from its template on each Render.
        /// SfListView itself virtualizes, reusing a few item views as the list scrolls.
        /// </summary>
        readonly StackLayout itemsLayout = new StackLayout { Spacing = 0 };
        Element hookedAncestor;
        bool isLoaded;

        public SfListView()
        {
            DataSource = new DataSource.DataSource();
            DataSource.Changed += (s, e) => Render();
            Content = itemsLayout;
        }

        public event EventHandler<ListViewLoadedEventArgs> Loaded;

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public event EventHandler<ItemHoldingEventArgs> ItemHolding;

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

        public DataTemplate GroupHeaderTemplate
        {
            get => (DataTemplate)GetValue(GroupHeaderTemplateProperty);
            set => SetValue(GroupHeaderTemplateProperty, value);
        }

        public DataTemplate FooterTemplate
        {
            get => (DataTemplate)GetValue(FooterTemplateProperty);
            set => SetValue(FooterTemplateProperty, value);
        }

        public DataSource.DataSource DataSource { get; }

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public SelectionMode SelectionMode { get; set; } = SelectionMode.Single;

        /// <summary>
        /// SelectionBackgroundColor, AutoFitMode, Orientation, LayoutManager, IsStickyGroupHeader,
        /// IsScrollBarVisible, AllowSwiping, ItemSpacing, FocusBorderThickness and GroupHeaderSize
        /// are only stored here, and Render reads none of them. SfListView uses them to draw, size,
        /// scroll and swipe its items.
        /// </summary>
        public Color SelectionBackgroundColor { get; set; } = Color.Default;

        public AutoFitMode AutoFitMode { get; set; } = AutoFitMode.None;

        public Orientation Orientation { get; set; } = Orientation.Vertical;

        public LinearLayout LayoutManager { get; set; } = new LinearLayout();

        public bool AllowGroupExpandCollapse { get; set; }

        public bool IsStickyGroupHeader { get; set; }

        public bool IsScrollBarVisible { get; set; } = true;

        public bool AllowSwiping { get; set; }

        public Thickness ItemSpacing { get; set; }

        public Thickness FocusBorderThickness { get; set; }

        public double GroupHeaderSize { get; set; } = 40;

        /// <summary>Collapses every group: only the group headers stay shown.</summary>
        public void CollapseAll()
        {
            foreach (var group in DataSource.Groups.ToList())
                DataSource.SetExpanded(group, false);
        }

        /// <summary>Every item is always laid out here, so there is nothing to scroll to.</summary>
        public void ScrollTo(object item, ScrollToPosition position, bool animated)
        {
        }

        /// <summary>
        /// A tap on a shown item or group header (the platform's entry point). An item is selected as the
        /// SelectionMode says; a group header tap expands or collapses it when AllowGroupExpandCollapse.
        /// </summary>
        public void SendItemTapped(object itemData)
        {
            if (!DataSource.DisplayItems.Contains(itemData))
                throw new ArgumentException("The item is not shown by the list", nameof(itemData));
            if (itemData is GroupResult group)
            {
                if (AllowGroupExpandCollapse)
                    DataSource.SetExpanded(group, !group.IsExpand);
            }
            else if (SelectionMode == SelectionMode.Single)
            {
                SelectedItems.Clear();
                SelectedItems.Add(itemData);
            }
            else if (SelectionMode == SelectionMode.Multiple)
            {
                if (!SelectedItems.Remove(itemData))
                    SelectedItems.Add(itemData);
            }
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(itemData));
        }

        /// <summary>A long press on a shown item or group header (the platform's entry point).</summary>
        public void SendItemHolding(object itemData)
        {
            if (!DataSource.DisplayItems.Contains(itemData))
                throw new ArgumentException("The item is not shown by the list", nameof(itemData));
            ItemHolding?.Invoke(this, new ItemHoldingEventArgs(itemData));
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            HookAncestor();
        }

        void OnItemsSourceChanged(IEnumerable oldSource, IEnumerable newSource)
        {
            if (oldSource is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnSourceCollectionChanged;
            if (newSource is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnSourceCollectionChanged;
            DataSource.Source = newSource;
            DataSource.Refresh();
        }

        void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataSource.Refresh();
        }

        void Render()
        {
            itemsLayout.Children.Clear();
            if (DataSource.Groups.Count == 0)
            {
                foreach (var itemData in DataSource.Items)
                    AddView(ItemTemplate, itemData);
            }
            foreach (var group in DataSource.Groups)
            {
                AddView(GroupHeaderTemplate, group);
                if (!group.IsExpand)
                    continue;
                foreach (var itemData in group.Items)
                    AddView(ItemTemplate, itemData);
            }
            if (FooterTemplate != null)
                AddView(FooterTemplate, null);
        }

        void AddView(DataTemplate template, object bindingContext)
        {
            if (template == null)
                return;
            var selected = template is DataTemplateSelector selector ? selector.SelectTemplate(bindingContext, this) : template;
            var content = selected.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view == null)
                return;
            // The footer takes the list's own binding context, as the rest of the page does.
            if (bindingContext != null)
                view.BindingContext = bindingContext;
            itemsLayout.Children.Add(view);
        }

        // Loaded waits for the nearest page above the list to appear; until the list is in a page,
        // the topmost ancestor is watched for a new parent.
        void HookAncestor()
        {
            if (isLoaded)
                return;
            Element ancestor = Parent;
            while (ancestor != null && !(ancestor is Page) && ancestor.Parent != null)
                ancestor = ancestor.Parent;
            if (ancestor == hookedAncestor)
                return;
            UnhookAncestor();
            hookedAncestor = ancestor;
            if (ancestor is Page page)
                page.Appearing += OnPageAppearing;
            else if (ancestor != null)
                ancestor.PropertyChanged += OnAncestorPropertyChanged;
        }

        void UnhookAncestor()
        {
            if (hookedAncestor is Page page)
                page.Appearing -= OnPageAppearing;
            else if (hookedAncestor != null)
                hookedAncestor.PropertyChanged -= OnAncestorPropertyChanged;
            hookedAncestor = null;
        }

        void OnAncestorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Parent))
                HookAncestor();
        }

        void OnPageAppearing(object sender, EventArgs e)
        {
            UnhookAncestor();
            isLoaded = true;
            Loaded?.Invoke(this, new ListViewLoadedEventArgs());
        }
    }

    public class LinearLayout
    {
        public OrientationType OrientationType { get; set; } = OrientationType.Vertical;
    }

    public class ListViewLoadedEventArgs : EventArgs
    {
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }

    public class ItemHoldingEventArgs : EventArgs
    {
        public ItemHoldingEventArgs(object itemData)
        {
            ItemData = itemData;
        }

        public object ItemData { get; }
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum AutoFitMode
    {
        None,
        Height,
        DynamicHeight
    }

    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public enum OrientationType
    {
        Vertical,
        Horizontal
    }
}
