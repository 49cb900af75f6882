#region Using Directives

using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using SpeedyMVP.Infrastructure.Models;
using SpeedyData.AutoQueries;
using PCLAppConfig;

#endregion

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>Strongly-typed Repository for Field entity.</summary>
    public  class FieldRepository : RepositoryBase<Field>,  IFieldRepositorydbV0000
    {
            /// <summary>Context component id.</summary>
            public int Fieldid;

            /// <summary>
            /// m_FieldId is never read or written in this class.
            /// </summary>
            private int m_FieldId;
        #region Constructors

		/// <summary>Creates new FieldRepository without any UnitOfWork.</summary>
		public FieldRepository() : this((IUnitOfWork)null)
		{
		}

		/// <summary>Creates new FieldRepository for specified UnitOfWork.</summary>
		public FieldRepository(IUnitOfWork u) : base(u, "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";", "Microsoft.Data.SQLite")
		{
		}

	    #endregion

                #region PersistNewItem

        /// <summary>Saves new Field entity into the database.</summary>
        public override Int32 PersistNewItem(IEntity item)
		{
		    // Delegates to the base class, which is expected to dispatch to the typed Field
		    // overload.
		    return base.PersistNewItem(item);
		}

        /// <summary>Saves new Field entity into the database.</summary>
        protected override Int32 PersistNewItem(Field item)
        {
            // A key from Insert outside Int32 range makes Convert.ToInt32 throw OverflowException.
            return Convert.ToInt32(DataAccessRepository.Insert(item));
        }

        #endregion
        #region PersistNewItemAsync

        /// <summary>Asynchronously saves new Field entity into the database.</summary>
        protected override async Task<Int32> PersistNewItemAsync(Field item)
        {
            return Convert.ToInt32( await DataAccessRepository.InsertAsync(item));
        }

        #endregion

                #region PersistUpdatedItem

        /// <summary>Saves changes of Field entity into the database.</summary>
        public override Int32 PersistUpdatedItem(IEntity item)
		{
		    return base.PersistUpdatedItem(item);
		}

        /// <summary>Saves changes of Field entity into the database.</summary>
        protected override Int32 PersistUpdatedItem(Field item)
        {
            // The public Fieldid field carries the id into the update predicate and keeps the last
            // id handled.
            Fieldid = item.FieldId;
            int recordsAffected = 0;
            // Fields whose id is zero or negative are skipped and 0 rows are reported.
            if(Fieldid > 0)
            {
                recordsAffected = DataAccessRepository.Update(item, i => i.FieldId == Fieldid);
            }
            return recordsAffected;
        }

        #endregion

                #region PersistDeletedItem

        /// <summary>Saves deleted Field entity into the database.</summary>
        public override Int32 PersistDeletedItem(IEntity item)
		{
		    return base.PersistDeletedItem(item);
		}

        /// <summary>Saves deleted Field entity into the database.</summary>
        protected override Int32 PersistDeletedItem(Field item)
        {
            // The id is captured in Fieldid before the predicate reads it.
            Fieldid = item.FieldId;
            int recordsAffected = 0;
            // A non-positive id sends no delete and returns 0.
            if(Fieldid > 0)
            {
                recordsAffected = DataAccessRepository.Delete<Field>(i => i.FieldId == Fieldid);
            }
            return recordsAffected;
        }

        #endregion
                #region FindAll

        /// <summary>Returns all Field entities from the database.</summary>
        public override IList<Field> FindAll()
        {
            var cmd = DataAccessRepository.Query<Field>()
                                      .OrderBy(o=>o.FieldId)
                                      .BuildSqlQuery();
            var query = new List<Field>();
            // The cast assumes Query returns a List<Field>; another IList type would throw
            // InvalidCastException.
            return query = (List<Field>) this.DataAccessRepository.Query(cmd.CommandText, query);
        }

        #endregion
                #region FindAllAsync

        /// <summary>Returns all Field entities from the database.</summary>
        public async override Task<IList<Field>> FindAllAsync()
        {
            var cmd = DataAccessRepository.Query<Field>()
                                      .OrderBy(o=>o.FieldId)
                                      .BuildSqlQuery();
            var query = new List<Field>();
            // The result is materialised into a new list ordered by FieldId.
            return (await this.DataAccessRepository.QueryAsync(cmd.CommandText, query)).ToList();;
        }

        #endregion
        #region FindBy

        /// <summary>Finds Field entity for specified id.</summary> 
		public override Field FindBy(object key)
		{
			// Loads the whole table and scans it, returning the first match or null.
			foreach(Field item in this.FindAll())
			{
                            // The key must be a boxed Int32 or the unboxing cast throws.
                            if(item.FieldId == (Int32)key)
                            {
                                return item;
                            }
			}

			return null;
		}

        /// <summary>Finds Field entity for specified id.</summary> 
        public async override Task<Field> FindByAsync(object key)
        {
            // Returns null when no row has the key; a non-Int32 key throws.
            return (await FindAllAsync())
                .Where( w => w.FieldId == (Int32)key)
                .FirstOrDefault();
        }
        #endregion
                #region PersistUpdatedItemAsync

        /// <summary>Asynchronously saves changes of Field entity into the database.</summary>
       protected override async Task<Int32> PersistUpdatedItemAsync(Field item)
        {
            // Shares the Fieldid field with the sync paths, so concurrent calls on one instance
            // can mix up ids.
            Fieldid = item.FieldId;
            object recordsAffected = 0;
            if(Fieldid > 0)
            {
                recordsAffected = await DataAccessRepository.UpdateAsync(item, i => i.FieldId == Fieldid);
            }
            // When no update ran, the boxed 0 converts to a result of 0.
            return Convert.ToInt32( recordsAffected);
        }

        #endregion

    }
}
