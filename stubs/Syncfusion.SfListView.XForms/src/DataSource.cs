// Stand-in for Syncfusion.DataSource (part of the SfListView package; not served by the registry): the list's
// items, grouped by its GroupDescriptors, as SfListView shows them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Syncfusion.DataSource.Extensions;

namespace Syncfusion.DataSource
{
    public class GroupDescriptor
    {
        /// <summary>The property whose value groups the items, when there is no KeySelector.</summary>
        public string PropertyName { get; set; }

        /// <summary>Gives the group key of an item.</summary>
        public Func<object, object> KeySelector { get; set; }

        internal object GetKey(object item)
        {
            if (KeySelector != null)
                return KeySelector(item);
            return item?.GetType().GetProperty(PropertyName)?.GetValue(item);
        }
    }

    public class DataSource
    {
        readonly List<object> items = new List<object>();
        readonly List<object> displayItems = new List<object>();
        readonly List<GroupResult> groups = new List<GroupResult>();

        internal DataSource()
        {
            GroupDescriptors.CollectionChanged += (s, e) => Refresh();
        }

        internal event EventHandler Changed;

        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();

        /// <summary>The source items, in their order.</summary>
        public IList Items => items;

        /// <summary>The groups made by the first GroupDescriptor; empty when nothing groups the items.</summary>
        public IList<GroupResult> Groups => groups;

        /// <summary>What the list shows, in order: each group followed by its items, or the items when ungrouped.</summary>
        public IList DisplayItems => displayItems;

        internal IEnumerable Source { get; set; }

        internal void Refresh()
        {
            items.Clear();
            if (Source != null)
                items.AddRange(Source.Cast<object>());

            // Expanded or collapsed stays with the group key across refreshes.
            var collapsed = new HashSet<object>(groups.Where(g => !g.IsExpand && g.Key != null).Select(g => g.Key));
            groups.Clear();
            displayItems.Clear();
            var descriptor = GroupDescriptors.FirstOrDefault();
            if (descriptor == null)
            {
                displayItems.AddRange(items);
            }
            else
            {
                var byKey = new Dictionary<object, GroupResult>();
                GroupResult nullGroup = null;
                foreach (var item in items)
                {
                    var key = descriptor.GetKey(item);
                    GroupResult group;
                    if (key == null)
                    {
                        group = nullGroup ?? (nullGroup = NewGroup(null));
                    }
                    else if (!byKey.TryGetValue(key, out group))
                    {
                        group = NewGroup(key);
                        group.IsExpand = !collapsed.Contains(key);
                        byKey.Add(key, group);
                    }
                    group.Add(item);
                }
                foreach (var group in groups)
                {
                    displayItems.Add(group);
                    displayItems.AddRange(group.Items.Cast<object>());
                }
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void SetExpanded(GroupResult group, bool expanded)
        {
            if (group.IsExpand == expanded)
                return;
            group.IsExpand = expanded;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        GroupResult NewGroup(object key)
        {
            var group = new GroupResult(key);
            groups.Add(group);
            return group;
        }
    }
}

namespace Syncfusion.DataSource.Extensions
{
    public class GroupResult
    {
        readonly List<object> items = new List<object>();

        internal GroupResult(object key)
        {
            Key = key;
        }

        public object Key { get; }

        /// <summary>The items of the group, in the order of the source.</summary>
        public IEnumerable Items => items;

        /// <summary>False when the group is collapsed: its items are not shown.</summary>
        public bool IsExpand { get; internal set; } = true;

        internal void Add(object item) => items.Add(item);
    }

    public static class DataSourceExtensions
    {
        /// <summary>The items of a non-generic sequence, as a list of T.</summary>
        public static List<T> ToList<T>(this IEnumerable source)
        {
            return source.Cast<T>().ToList();
        }
    }
}
