// Stand-in for the relationship mapper of the unpublished SpeedyData framework: reads rows into
// entities and folds joined rows into object graphs through navigation properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using SpeedyData.AutoQueries;

namespace SpeedyData.DataAccess
{
    /// <summary>
    /// Reads the rows of one query. Each row holds the columns of Tables in order (counts gives
    /// how many each; null means every table reads the whole row by name). When folding, there is
    /// one object per table and key, roots go into the result once, and every object is hung on
    /// its parent's navigation property as the links say.
    /// </summary>
    internal sealed class GraphFolder<T>
    {
        private readonly Type[] m_tables;
        private readonly List<Link> m_links;
        private readonly int[] m_counts;
        private readonly ICollection<T> m_result;
        private readonly bool m_fold;
        private readonly Dictionary<Tuple<Type, object>, object> m_identity = new Dictionary<Tuple<Type, object>, object>();
        private readonly HashSet<object> m_roots = new HashSet<object>(ReferenceComparer.Instance);
        private List<KeyValuePair<int, ColumnMap>>[] m_columns;
        private int[] m_keyOrdinals;

        public GraphFolder(QueryShape shape, int[] counts, ICollection<T> result, bool fold = true)
        {
            m_tables = shape.Tables;
            m_links = shape.Links ?? new List<Link>();
            m_counts = counts;
            m_result = result;
            m_fold = fold;
        }

        public void Add(SqliteDataReader reader)
        {
            if (m_columns == null) Prepare(reader);
            var objects = new object[m_tables.Length];
            // Plain queries read only the root table's share of the row.
            for (int i = 0; i < (m_fold ? m_tables.Length : 1); i++)
            {
                objects[i] = Materialize(reader, i);
            }
            if (objects[0] != null && m_roots.Add(objects[0]))
            {
                m_result.Add((T)objects[0]);
            }
            foreach (Link link in m_links)
            {
                if (objects[link.Parent] != null && objects[link.Child] != null)
                {
                    Attach(objects[link.Parent], objects[link.Child], link.Property);
                }
            }
        }

        /// <summary>
        /// Matches each table's share of the row to its mapped columns, by name.
        /// </summary>
        private void Prepare(SqliteDataReader reader)
        {
            m_columns = new List<KeyValuePair<int, ColumnMap>>[m_tables.Length];
            m_keyOrdinals = new int[m_tables.Length];
            int start = 0;
            for (int i = 0; i < m_tables.Length; i++)
            {
                EntityMap map = EntityMap.Get(m_tables[i]);
                int from = m_counts == null ? 0 : start;
                int to = m_counts == null ? reader.FieldCount : start + m_counts[i];
                var columns = new List<KeyValuePair<int, ColumnMap>>();
                var seen = new HashSet<ColumnMap>();
                m_keyOrdinals[i] = -1;
                for (int ordinal = from; ordinal < to; ordinal++)
                {
                    ColumnMap column = map.ColumnByName(reader.GetName(ordinal));
                    if (column == null || !seen.Add(column)) continue;
                    columns.Add(new KeyValuePair<int, ColumnMap>(ordinal, column));
                    if (column == map.Key) m_keyOrdinals[i] = ordinal;
                }
                m_columns[i] = columns;
                if (m_counts != null) start += m_counts[i];
            }
        }

        /// <summary>
        /// The object for table i in this row: null when the row has none (a key or all columns
        /// null, as outer joins give), the one already read for the same key when folding, else new.
        /// </summary>
        private object Materialize(SqliteDataReader reader, int i)
        {
            Type type = m_tables[i];
            int keyOrdinal = m_keyOrdinals[i];
            Tuple<Type, object> identity = null;
            if (keyOrdinal >= 0)
            {
                if (reader.IsDBNull(keyOrdinal)) return null;
                if (m_fold)
                {
                    identity = Tuple.Create(type, reader.GetValue(keyOrdinal));
                    object known;
                    if (m_identity.TryGetValue(identity, out known)) return known;
                }
            }
            else if (m_columns[i].All(c => reader.IsDBNull(c.Key)))
            {
                return null;
            }

            object entity = Activator.CreateInstance(type, true);
            foreach (var column in m_columns[i])
            {
                object value = SqlValues.Read(reader, column.Key, column.Value.Property.PropertyType);
                if (value != null || !column.Value.Property.PropertyType.IsValueType)
                {
                    column.Value.Property.SetValue(entity, value);
                }
            }
            if (identity != null) m_identity.Add(identity, entity);
            return entity;
        }

        private static void Attach(object parent, object child, PropertyInfo property)
        {
            if (property.PropertyType.IsAssignableFrom(child.GetType()))
            {
                property.SetValue(parent, child);
                return;
            }
            var list = property.GetValue(parent) as IList;
            if (list == null)
            {
                Type listType = property.PropertyType.IsInterface || property.PropertyType.IsAbstract
                    ? typeof(List<>).MakeGenericType(ElementType(property.PropertyType))
                    : property.PropertyType;
                list = (IList)Activator.CreateInstance(listType);
                property.SetValue(parent, list);
            }
            foreach (object item in list)
            {
                if (ReferenceEquals(item, child)) return;
            }
            list.Add(child);
        }

        private static Type ElementType(Type collection)
        {
            if (collection.IsGenericType && collection.GetGenericArguments().Length == 1) return collection.GetGenericArguments()[0];
            Type enumerable = collection.GetInterfaces().FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : null;
        }

        /// <summary>
        /// Links for hand-written SQL: each table hangs under the nearest earlier table that has a
        /// [Relationship] property holding it (a single object or a collection of it).
        /// </summary>
        public static List<Link> LinksByRelationship(Type[] tables)
        {
            var links = new List<Link>();
            for (int child = 1; child < tables.Length; child++)
            {
                for (int parent = child - 1; parent >= 0; parent--)
                {
                    PropertyInfo property = NavigationTo(EntityMap.Get(tables[parent]), tables[child]);
                    if (property != null)
                    {
                        links.Add(new Link { Parent = parent, Child = child, Property = property });
                        break;
                    }
                }
            }
            return links;
        }

        private static PropertyInfo NavigationTo(EntityMap parent, Type child)
        {
            Func<PropertyInfo, Type> held = p =>
                p.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(p.PropertyType) ? ElementType(p.PropertyType) : p.PropertyType;
            return parent.Relationships.FirstOrDefault(p => held(p) == child)
                ?? parent.Relationships.FirstOrDefault(p => held(p) != null && held(p).IsAssignableFrom(child));
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
