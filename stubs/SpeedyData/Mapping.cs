// Stand-in for the mapping layer of the unpublished SpeedyData framework: reads [Table], [Column]
// and [Relationship] off the entity classes and converts values to and from SQLite.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace SpeedyData.DataAccess
{
    /// <summary>
    /// One mapped column: a [Column] property of a scalar type.
    /// </summary>
    internal sealed class ColumnMap
    {
        public PropertyInfo Property;
        public string Name;
        public bool IsPrimaryKey;
        public bool IsAutoIncrement;
        public bool ReturnValue;
    }

    /// <summary>
    /// The table, columns, key and navigation properties of an entity class.
    /// </summary>
    internal sealed class EntityMap
    {
        private static readonly ConcurrentDictionary<Type, EntityMap> s_maps = new ConcurrentDictionary<Type, EntityMap>();

        public Type Type;
        public string Table;
        public List<ColumnMap> Columns = new List<ColumnMap>();
        public ColumnMap Key;
        public ColumnMap Generated;
        public List<PropertyInfo> Relationships = new List<PropertyInfo>();
        private Dictionary<string, ColumnMap> m_byName;

        public static EntityMap Get(Type type)
        {
            return s_maps.GetOrAdd(type, Build);
        }

        private static EntityMap Build(Type type)
        {
            var map = new EntityMap { Type = type };
            TableAttribute table = null;
            for (Type t = type; t != null && table == null; t = t.BaseType)
            {
                table = t.GetCustomAttribute<TableAttribute>(false);
            }
            map.Table = table != null && !string.IsNullOrEmpty(table.Name) ? table.Name : type.Name;

            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (property.GetIndexParameters().Length > 0) continue;
                if (property.IsDefined(typeof(RelationshipAttribute), true))
                {
                    map.Relationships.Add(property);
                    continue;
                }
                ColumnAttribute column = property.GetCustomAttribute<ColumnAttribute>(true);
                if (column == null || !SqlValues.IsScalar(property.PropertyType) || !property.CanRead || !property.CanWrite) continue;
                map.Columns.Add(new ColumnMap
                {
                    Property = property,
                    Name = string.IsNullOrEmpty(column.Name) ? property.Name : column.Name,
                    IsPrimaryKey = column.IsPrimaryKey,
                    IsAutoIncrement = column.IsAutoIncrement,
                    ReturnValue = column.ReturnValue
                });
            }
            map.m_byName = new Dictionary<string, ColumnMap>(StringComparer.OrdinalIgnoreCase);
            foreach (ColumnMap c in map.Columns)
            {
                if (!map.m_byName.ContainsKey(c.Name)) map.m_byName.Add(c.Name, c);
            }
            // The key identifies one object per row set; a table whose id column is not flagged as
            // the primary key is keyed by the column named after the class.
            map.Key = map.Columns.FirstOrDefault(c => c.IsPrimaryKey)
                ?? map.Columns.FirstOrDefault(c => string.Equals(c.Name, type.Name + "Id", StringComparison.OrdinalIgnoreCase));
            map.Generated = map.Columns.FirstOrDefault(c => c.ReturnValue)
                ?? map.Columns.FirstOrDefault(c => c.IsPrimaryKey && c.IsAutoIncrement);
            return map;
        }

        public ColumnMap ColumnByName(string name)
        {
            ColumnMap column;
            return m_byName.TryGetValue(name, out column) ? column : null;
        }

        /// <summary>
        /// The column name of a property used in an expression: its [Column] name, else its own name.
        /// </summary>
        public string ColumnNameOf(MemberInfo member)
        {
            ColumnMap column = Columns.FirstOrDefault(c => c.Property.Name == member.Name);
            return column != null ? column.Name : member.Name;
        }

        /// <summary>
        /// Columns written by INSERT: all but the one the database generates.
        /// </summary>
        public IEnumerable<ColumnMap> InsertColumns
        {
            get { return Columns.Where(c => !c.IsAutoIncrement); }
        }

        /// <summary>
        /// Columns written by UPDATE: all but the key columns.
        /// </summary>
        public IEnumerable<ColumnMap> UpdateColumns
        {
            get { return Columns.Where(c => !c.IsAutoIncrement && !c.IsPrimaryKey); }
        }
    }

    /// <summary>
    /// Conversions between property values and SQLite values.
    /// </summary>
    internal static class SqlValues
    {
        public static bool IsScalar(Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(DateTimeOffset) || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(byte[]);
        }

        public static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            Type t = value.GetType();
            if (t.IsEnum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is char) return value.ToString();
            return value;
        }

        public static object Read(SqliteDataReader reader, int ordinal, Type target)
        {
            if (reader.IsDBNull(ordinal)) return null;
            Type t = Nullable.GetUnderlyingType(target) ?? target;
            if (t == typeof(string)) return reader.GetString(ordinal);
            if (t == typeof(int)) return reader.GetInt32(ordinal);
            if (t == typeof(long)) return reader.GetInt64(ordinal);
            if (t == typeof(short)) return reader.GetInt16(ordinal);
            if (t == typeof(byte)) return reader.GetByte(ordinal);
            if (t == typeof(bool)) return reader.GetBoolean(ordinal);
            if (t == typeof(double)) return reader.GetDouble(ordinal);
            if (t == typeof(float)) return reader.GetFloat(ordinal);
            if (t == typeof(decimal)) return reader.GetDecimal(ordinal);
            if (t == typeof(DateTime)) return reader.GetDateTime(ordinal);
            if (t == typeof(DateTimeOffset)) return reader.GetDateTimeOffset(ordinal);
            if (t == typeof(TimeSpan)) return reader.GetTimeSpan(ordinal);
            if (t == typeof(Guid)) return reader.GetGuid(ordinal);
            if (t == typeof(char)) return reader.GetChar(ordinal);
            if (t == typeof(byte[])) return reader.GetFieldValue<byte[]>(ordinal);
            if (t.IsEnum) return Enum.ToObject(t, reader.GetInt64(ordinal));
            return Convert.ChangeType(reader.GetValue(ordinal), t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts a value the database handed back (e.g. a generated key) to a property's type.
        /// </summary>
        public static object ConvertTo(object value, Type target)
        {
            Type t = Nullable.GetUnderlyingType(target) ?? target;
            if (t.IsEnum) return Enum.ToObject(t, value);
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }
    }
}
