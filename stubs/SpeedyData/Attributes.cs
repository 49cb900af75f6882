// Stand-in for the mapping attributes and join kinds of the unpublished SpeedyData framework
// (SpeedyData.AutoQueries.Mappings.Attributes and .Mappers), written from their use in the entities.
using System;

namespace SpeedyData.AutoQueries.Mappings.Attributes
{
    /// <summary>
    /// Names the table a class is stored in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class TableAttribute : Attribute
    {
        public TableAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Maps a property to a column (the property's name unless Name says otherwise).
    /// ReturnValue: the key the database generates on insert is written back into the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ColumnAttribute : Attribute
    {
        public ColumnAttribute()
        {
        }

        public ColumnAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsAutoIncrement { get; set; }
        public bool ReturnValue { get; set; }
    }

    /// <summary>
    /// Marks a navigation property (a single object or a List) that the relationship mapper fills
    /// from joined rows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class RelationshipAttribute : Attribute
    {
    }
}

namespace SpeedyData.AutoQueries.Mappings.Mappers
{
    /// <summary>
    /// The kind of SQL join a query builder join produces. Inner and InnerJoin are the same join.
    /// </summary>
    public enum JoinType
    {
        Inner,
        InnerJoin,
        LeftJoin,
        RightJoin
    }
}
