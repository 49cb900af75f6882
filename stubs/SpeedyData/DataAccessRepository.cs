// Stand-in for the data access object of the unpublished SpeedyData framework
// (SpeedyData.DataAccess), on Microsoft.Data.Sqlite, written from its callers in the repositories.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using SpeedyData.AutoQueries;

namespace SpeedyData.DataAccess
{
    /// <summary>
    /// Runs queries and writes against one database for a repository of TEntity. Each call opens
    /// its own connection. SQL from this object's query builders runs with the parameters the
    /// builder recorded for its text; other SQL runs as written.
    /// </summary>
    public class DataAccessRepository<TEntity> : IQueryRegistry
    {
        private readonly string m_connectionString;
        private readonly ConcurrentDictionary<string, BuiltQuery> m_built = new ConcurrentDictionary<string, BuiltQuery>();

        public DataAccessRepository(string connectionString, string providerName)
        {
            if (providerName == null || providerName.IndexOf("sqlite", StringComparison.OrdinalIgnoreCase) < 0)
            {
                throw new NotSupportedException("Unsupported data provider: " + providerName);
            }
            m_connectionString = connectionString;
        }

        void IQueryRegistry.Register(string commandText, BuiltQuery query)
        {
            m_built[commandText] = query;
        }

        #region Queries
        public QueryBuilder<T, T> Query<T>()
        {
            return new QueryBuilder<T, T>(new QueryState(typeof(T), this));
        }

        /// <summary>
        /// Maps each row (the root table's columns of a built join) to a T, adds it to result and
        /// returns result.
        /// </summary>
        public IList<T> Query<T>(string sql, List<T> result)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                ReadRows(connection, reader, RootOnly<T>(sql), result);
            }
            return result;
        }

        public async Task<IEnumerable<T>> QueryAsync<T>(string sql, List<T> result)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql))
            using (SqliteDataReader reader = await command.ExecuteReaderAsync())
            {
                await ReadRowsAsync(connection, reader, RootOnly<T>(sql), result);
            }
            return result;
        }

        /// <summary>
        /// Folds joined rows into object graphs: one object per key for each table, joined objects
        /// hung on their parent's navigation property. The tables and links are the builder's.
        /// </summary>
        public ICollection<T> QueryToEntitiesRelationship<T>(string sql, ICollection<T> result)
        {
            return Fold(sql, Shape<T>(sql, null), result);
        }

        /// <summary>
        /// The same for hand-written SQL selecting every column of tablesInOrder in that order; a
        /// table hangs under the nearest earlier table with a [Relationship] property that holds it.
        /// </summary>
        public ICollection<T> QueryToEntitiesRelationship<T>(string sql, Type[] tablesInOrder, ICollection<T> result)
        {
            return Fold(sql, Shape<T>(sql, tablesInOrder), result);
        }

        /// <summary>
        /// The same, with the values of the SQL's @names given as parameters.
        /// </summary>
        public ICollection<T> QueryToEntitiesRelationship<T>(string sql, Type[] tablesInOrder, ICollection<T> result, IDictionary<string, object> parameters)
        {
            return Fold(sql, Shape<T>(sql, tablesInOrder), result, parameters.ToList());
        }

        public async Task<ICollection<T>> QueryToEntitiesRelationshipAsync<T>(string sql, ICollection<T> result)
        {
            QueryShape shape = Shape<T>(sql, null);
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql))
            using (SqliteDataReader reader = await command.ExecuteReaderAsync())
            {
                var folder = new GraphFolder<T>(shape, ColumnCounts(connection, shape.Tables, reader.FieldCount), result);
                while (await reader.ReadAsync()) folder.Add(reader);
            }
            return result;
        }
        #endregion

        #region Writes
        /// <summary>
        /// Inserts item and returns the key the database generated (last_insert_rowid), which is also
        /// written into the ReturnValue (or auto-increment key) property.
        /// </summary>
        public object Insert<T>(T item)
        {
            using (SqliteConnection connection = Open())
            {
                using (SqliteCommand command = InsertCommand(connection, item))
                {
                    command.ExecuteNonQuery();
                }
                return SetGeneratedKey(item, LastInsertRowId(connection));
            }
        }

        public async Task<object> InsertAsync<T>(T item)
        {
            using (SqliteConnection connection = Open())
            {
                using (SqliteCommand command = InsertCommand(connection, item))
                {
                    await command.ExecuteNonQueryAsync();
                }
                return SetGeneratedKey(item, LastInsertRowId(connection));
            }
        }

        /// <summary>
        /// Writes item's columns (all but its key) into the rows the filter matches; returns the
        /// number of rows changed.
        /// </summary>
        public int Update<T>(T item, Expression<Func<T, bool>> filter)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = UpdateCommand(connection, item, filter))
            {
                return command.ExecuteNonQuery();
            }
        }

        public async Task<object> UpdateAsync<T>(T item, Expression<Func<T, bool>> filter)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = UpdateCommand(connection, item, filter))
            {
                return await command.ExecuteNonQueryAsync();
            }
        }

        /// <summary>
        /// Deletes the rows of T's table that the filter matches; returns their number.
        /// </summary>
        public int Delete<T>(Expression<Func<T, bool>> filter)
        {
            var parameters = new List<KeyValuePair<string, object>>();
            string where = new SqlExpressionWriter(p => "", parameters).WritePredicate(filter);
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, "DELETE FROM [" + EntityMap.Get(typeof(T)).Table + "] WHERE " + where, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete for the repository's own entity, so a repository can pass a bare lambda.
        /// </summary>
        public int Delete(Expression<Func<TEntity, bool>> filter)
        {
            return Delete<TEntity>(filter);
        }
        #endregion

        #region By primary key (RepositoryBase's defaults)
        internal IList<TEntity> SelectAll()
        {
            EntityMap map = EntityMap.Get(typeof(TEntity));
            string sql = "SELECT * FROM [" + map.Table + "]" + (map.Key != null ? " ORDER BY [" + map.Key.Name + "]" : "");
            return Query(sql, new List<TEntity>());
        }

        internal TEntity SelectByKey(object key)
        {
            ColumnMap column = KeyOf(typeof(TEntity));
            var parameters = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("@p0", SqlValues.ToDb(key)) };
            var result = new List<TEntity>();
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, "SELECT * FROM [" + EntityMap.Get(typeof(TEntity)).Table + "] WHERE [" + column.Name + "] = @p0", parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                ReadRows(connection, reader, new QueryShape { Tables = new[] { typeof(TEntity) } }, result);
            }
            return result.FirstOrDefault();
        }

        internal int UpdateByKey(TEntity item)
        {
            return Update(item, KeyFilter(item));
        }

        internal int DeleteByKey(TEntity item)
        {
            return Delete(KeyFilter(item));
        }

        private static ColumnMap KeyOf(Type type)
        {
            ColumnMap key = EntityMap.Get(type).Key;
            if (key == null) throw new InvalidOperationException(type.Name + " has no key column.");
            return key;
        }

        private static Expression<Func<TEntity, bool>> KeyFilter(TEntity item)
        {
            ColumnMap key = KeyOf(typeof(TEntity));
            ParameterExpression p = Expression.Parameter(typeof(TEntity), "i");
            object value = key.Property.GetValue(item);
            return Expression.Lambda<Func<TEntity, bool>>(
                Expression.Equal(Expression.Property(p, key.Property), Expression.Constant(value, key.Property.PropertyType)), p);
        }
        #endregion

        #region Plumbing
        private SqliteConnection Open()
        {
            var connection = new SqliteConnection(m_connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// A command for sql, with the parameters a builder recorded for that text when none are given.
        /// </summary>
        private SqliteCommand Command(SqliteConnection connection, string sql, List<KeyValuePair<string, object>> parameters = null)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            BuiltQuery built;
            if (parameters == null && m_built.TryGetValue(sql, out built)) parameters = built.Parameters;
            if (parameters != null)
            {
                foreach (var parameter in parameters) command.Parameters.AddWithValue(parameter.Key, parameter.Value);
            }
            return command;
        }

        private SqliteCommand InsertCommand<T>(SqliteConnection connection, T item)
        {
            EntityMap map = EntityMap.Get(item.GetType());
            List<ColumnMap> columns = map.InsertColumns.ToList();
            var parameters = columns.Select((c, i) => new KeyValuePair<string, object>("@p" + i, SqlValues.ToDb(c.Property.GetValue(item)))).ToList();
            string sql = columns.Count == 0
                ? "INSERT INTO [" + map.Table + "] DEFAULT VALUES"
                : "INSERT INTO [" + map.Table + "] (" + string.Join(", ", columns.Select(c => "[" + c.Name + "]")) + ") VALUES ("
                  + string.Join(", ", parameters.Select(p => p.Key)) + ")";
            return Command(connection, sql, parameters);
        }

        private SqliteCommand UpdateCommand<T>(SqliteConnection connection, T item, Expression<Func<T, bool>> filter)
        {
            EntityMap map = EntityMap.Get(item.GetType());
            var parameters = new List<KeyValuePair<string, object>>();
            var sets = new List<string>();
            foreach (ColumnMap column in map.UpdateColumns)
            {
                string name = "@p" + parameters.Count;
                parameters.Add(new KeyValuePair<string, object>(name, SqlValues.ToDb(column.Property.GetValue(item))));
                sets.Add("[" + column.Name + "] = " + name);
            }
            string where = new SqlExpressionWriter(p => "", parameters).WritePredicate(filter);
            return Command(connection, "UPDATE [" + map.Table + "] SET " + string.Join(", ", sets) + " WHERE " + where, parameters);
        }

        private static long LastInsertRowId(SqliteConnection connection)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT last_insert_rowid()";
                return (long)command.ExecuteScalar();
            }
        }

        private static object SetGeneratedKey<T>(T item, long id)
        {
            ColumnMap generated = EntityMap.Get(item.GetType()).Generated;
            if (generated != null) generated.Property.SetValue(item, SqlValues.ConvertTo(id, generated.Property.PropertyType));
            return id;
        }

        /// <summary>
        /// The tables (root first, as T) and links for a query text.
        /// </summary>
        private QueryShape Shape<T>(string sql, Type[] tablesInOrder)
        {
            BuiltQuery built;
            var shape = new QueryShape();
            if (tablesInOrder != null)
            {
                shape.Tables = (Type[])tablesInOrder.Clone();
                shape.Links = GraphFolder<T>.LinksByRelationship(shape.Tables);
            }
            else if (m_built.TryGetValue(sql, out built))
            {
                shape.Tables = (Type[])built.Tables.Clone();
                shape.Links = built.Links;
            }
            else
            {
                shape.Tables = new[] { typeof(T) };
            }
            if (!typeof(T).IsAssignableFrom(shape.Tables[0])) shape.Tables[0] = typeof(T);
            return shape;
        }

        private QueryShape RootOnly<T>(string sql)
        {
            QueryShape shape = Shape<T>(sql, null);
            shape.Tables[0] = typeof(T);
            shape.Links = null;
            return shape;
        }

        private ICollection<T> Fold<T>(string sql, QueryShape shape, ICollection<T> result, List<KeyValuePair<string, object>> parameters = null)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                var folder = new GraphFolder<T>(shape, ColumnCounts(connection, shape.Tables, reader.FieldCount), result);
                while (reader.Read()) folder.Add(reader);
            }
            return result;
        }

        private void ReadRows<T>(SqliteConnection connection, SqliteDataReader reader, QueryShape shape, ICollection<T> result)
        {
            var folder = new GraphFolder<T>(shape, ColumnCounts(connection, shape.Tables, reader.FieldCount), result, false);
            while (reader.Read()) folder.Add(reader);
        }

        private async Task ReadRowsAsync<T>(SqliteConnection connection, SqliteDataReader reader, QueryShape shape, ICollection<T> result)
        {
            var folder = new GraphFolder<T>(shape, ColumnCounts(connection, shape.Tables, reader.FieldCount), result, false);
            while (await reader.ReadAsync()) folder.Add(reader);
        }

        /// <summary>
        /// How many columns each table contributes to a "SELECT t0.*, t1.*, ..." row, read from the
        /// database's own table definitions; null when they do not add up to the row (then every
        /// table is read from the whole row by column name).
        /// </summary>
        private static int[] ColumnCounts(SqliteConnection connection, Type[] tables, int fieldCount)
        {
            if (tables.Length == 1) return new[] { fieldCount };
            var counts = new int[tables.Length];
            for (int i = 0; i < tables.Length; i++)
            {
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM pragma_table_info(@table)";
                    command.Parameters.AddWithValue("@table", EntityMap.Get(tables[i]).Table);
                    counts[i] = Convert.ToInt32(command.ExecuteScalar());
                }
            }
            return counts.Sum() == fieldCount ? counts : null;
        }
        #endregion
    }

    internal sealed class QueryShape
    {
        public Type[] Tables;
        public List<Link> Links;
    }
}
