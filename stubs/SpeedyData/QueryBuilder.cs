// Stand-in for the query builder of the unpublished SpeedyData framework (SpeedyData.AutoQueries),
// written from its callers in the repositories.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using Microsoft.Data.Sqlite;
using SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyData.DataAccess;

namespace SpeedyData.AutoQueries
{
    /// <summary>
    /// Builds a SELECT over T and the tables joined to it; TLast is the type joined last, which the
    /// inferred Join form continues from. BuildSqlQuery gives a command whose text selects every
    /// column of each table in join order (t0.*, t1.*, ...); the data access object that made the
    /// builder keeps the command's parameters and table order for that text, so running the text
    /// through it binds the same values and folds the rows by the same joins.
    /// </summary>
    public class QueryBuilder<T, TLast>
    {
        private readonly QueryState m_state;

        internal QueryBuilder(QueryState state)
        {
            m_state = state;
        }

        public QueryBuilder<T, TLast> Where(Expression<Func<T, bool>> filter)
        {
            m_state.AddFilter(filter);
            return this;
        }

        public QueryBuilder<T, TLast> Where<TOther>(Expression<Func<TOther, bool>> filter)
        {
            m_state.AddFilter(filter);
            return this;
        }

        public QueryBuilder<T, TLast> OrderBy(Expression<Func<T, object>> key)
        {
            m_state.AddOrder(key);
            return this;
        }

        public QueryBuilder<T, TRight> Join<TLeft, TRight>(JoinType JoinType, Expression<Func<TLeft, TRight>> navigation, Expression<Func<TLeft, TRight, bool>> on)
        {
            m_state.AddJoin(JoinType, typeof(TLeft), typeof(TRight), navigation, on);
            return new QueryBuilder<T, TRight>(m_state);
        }

        public QueryBuilder<T, TRight> Join<TLeft, TRight>(JoinType JoinType, Expression<Func<TLeft, IEnumerable<TRight>>> navigation, Expression<Func<TLeft, TRight, bool>> on)
        {
            m_state.AddJoin(JoinType, typeof(TLeft), typeof(TRight), navigation, on);
            return new QueryBuilder<T, TRight>(m_state);
        }

        public QueryBuilder<T, TNext> Join<TNext>(JoinType JoinType, Expression<Func<TLast, IEnumerable<TNext>>> navigation, Expression<Func<TLast, TNext, bool>> on)
        {
            m_state.AddJoin(JoinType, typeof(TLast), typeof(TNext), navigation, on);
            return new QueryBuilder<T, TNext>(m_state);
        }

        public DbCommand BuildSqlQuery()
        {
            return m_state.Build();
        }
    }

    /// <summary>
    /// What a built query needs at run time: its parameters, its tables in column order and the
    /// navigation property that links each joined table to the one it was joined from.
    /// </summary>
    internal sealed class BuiltQuery
    {
        public List<KeyValuePair<string, object>> Parameters;
        public Type[] Tables;
        public List<Link> Links;
    }

    /// <summary>
    /// Rows of table Child hang under the row of table Parent through Property.
    /// </summary>
    internal sealed class Link
    {
        public int Parent;
        public int Child;
        public PropertyInfo Property;
    }

    /// <summary>
    /// Keeps the text and metadata of the commands a builder made.
    /// </summary>
    internal interface IQueryRegistry
    {
        void Register(string commandText, BuiltQuery query);
    }

    /// <summary>
    /// The shared state of one builder chain.
    /// </summary>
    internal sealed class QueryState
    {
        private readonly IQueryRegistry m_registry;
        private readonly List<Type> m_tables = new List<Type>();
        private readonly List<string> m_joins = new List<string>();
        private readonly List<string> m_filters = new List<string>();
        private readonly List<string> m_orders = new List<string>();
        private readonly List<Link> m_links = new List<Link>();
        private readonly List<KeyValuePair<string, object>> m_parameters = new List<KeyValuePair<string, object>>();

        public QueryState(Type root, IQueryRegistry registry)
        {
            m_tables.Add(root);
            m_registry = registry;
        }

        private string Alias(int index)
        {
            return "t" + index;
        }

        /// <summary>
        /// The table of a type in this query: the last one of that exact type, else the last one
        /// the type can stand for; -1 when none.
        /// </summary>
        private int IndexOf(Type type)
        {
            int index = m_tables.LastIndexOf(type);
            if (index >= 0) return index;
            for (int i = m_tables.Count - 1; i >= 0; i--)
            {
                if (type.IsAssignableFrom(m_tables[i]) || m_tables[i].IsAssignableFrom(type)) return i;
            }
            return -1;
        }

        private SqlExpressionWriter Writer(Dictionary<ParameterExpression, int> tables)
        {
            return new SqlExpressionWriter(p => Alias(tables[p]) + ".", m_parameters);
        }

        public void AddFilter(LambdaExpression filter)
        {
            int index = IndexOf(filter.Parameters[0].Type);
            if (index < 0)
            {
                throw new InvalidOperationException("The query has no table for " + filter.Parameters[0].Type.Name + ".");
            }
            var tables = new Dictionary<ParameterExpression, int> { { filter.Parameters[0], index } };
            m_filters.Add(Writer(tables).WritePredicate(filter));
        }

        public void AddOrder(LambdaExpression key)
        {
            var tables = new Dictionary<ParameterExpression, int> { { key.Parameters[0], 0 } };
            m_orders.Add(Writer(tables).WriteColumn(key));
        }

        /// <summary>
        /// Joins the one of left and right that is not in the query yet, on the given condition, and
        /// records the navigation property from left to right.
        /// </summary>
        public void AddJoin(JoinType joinType, Type left, Type right, LambdaExpression navigation, LambdaExpression on)
        {
            int leftIndex = IndexOf(left);
            int rightIndex = IndexOf(right);
            if (leftIndex >= 0 && rightIndex >= 0 || leftIndex < 0 && rightIndex < 0)
            {
                throw new NotSupportedException("A join must add exactly one new table: " + left.Name + ", " + right.Name + ".");
            }
            Type added = leftIndex < 0 ? left : right;
            int addedIndex = m_tables.Count;
            m_tables.Add(added);
            if (leftIndex < 0) leftIndex = addedIndex; else rightIndex = addedIndex;

            var tables = new Dictionary<ParameterExpression, int>
            {
                { on.Parameters[0], leftIndex },
                { on.Parameters[1], rightIndex }
            };
            string condition = Writer(tables).WritePredicate(on);
            m_joins.Add(JoinKeyword(joinType) + " [" + EntityMap.Get(added).Table + "] " + Alias(addedIndex) + " ON " + condition);

            Expression body = navigation.Body;
            while (body.NodeType == ExpressionType.Convert) body = ((UnaryExpression)body).Operand;
            var member = body as MemberExpression;
            var property = member == null ? null : member.Member as PropertyInfo;
            if (property == null)
            {
                throw new NotSupportedException("The navigation must be a property: " + navigation + ".");
            }
            m_links.Add(new Link { Parent = leftIndex, Child = rightIndex, Property = property });
        }

        private static string JoinKeyword(JoinType joinType)
        {
            switch (joinType)
            {
                case JoinType.LeftJoin: return "LEFT JOIN";
                case JoinType.RightJoin: return "RIGHT JOIN";
                default: return "INNER JOIN";
            }
        }

        public DbCommand Build()
        {
            var sql = new StringBuilder("SELECT ");
            sql.Append(string.Join(", ", m_tables.Select((t, i) => Alias(i) + ".*")));
            sql.Append(" FROM [").Append(EntityMap.Get(m_tables[0]).Table).Append("] ").Append(Alias(0));
            foreach (string join in m_joins) sql.Append(' ').Append(join);
            if (m_filters.Count > 0) sql.Append(" WHERE ").Append(string.Join(" AND ", m_filters));
            if (m_orders.Count > 0) sql.Append(" ORDER BY ").Append(string.Join(", ", m_orders));

            var command = new SqliteCommand(sql.ToString());
            foreach (var parameter in m_parameters) command.Parameters.AddWithValue(parameter.Key, parameter.Value);
            m_registry.Register(command.CommandText, new BuiltQuery
            {
                Parameters = new List<KeyValuePair<string, object>>(m_parameters),
                Tables = m_tables.ToArray(),
                Links = new List<Link>(m_links)
            });
            return command;
        }
    }
}
