#region Using Directives

using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

using SpeedyMVP.Infrastructure.Models;
using SpeedyData.AutoQueries;
using PCLAppConfig;

#endregion

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    /// <summary>Strongly-typed Repository for HeightClassification entity.</summary>
    public  class HeightClassificationRepository : RepositoryBase<HeightClassification>,  IHeightClassificationRepositorydbV0000
    {
        /// <summary>Context component id.</summary>
        public int HeightClassificationid;

        #region Constructors

		/// <summary>Creates new HeightClassificationRepository without any UnitOfWork.</summary>
		public HeightClassificationRepository() : this((IUnitOfWork)null)
		{
		}

		/// <summary>Creates new HeightClassificationRepository for specified UnitOfWork.</summary>
		public HeightClassificationRepository(IUnitOfWork u) : base(u, "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";", "Microsoft.Data.SQLite")
		{
		}

	    #endregion

                #region PersistNewItem

        /// <summary>Saves new HeightClassification entity into the database.</summary>
        public override Int32 PersistNewItem(IEntity item)
		{
		    // Relies on the base class to route the call to the typed HeightClassification
		    // overload.
		    return base.PersistNewItem(item);
		}

        /// <summary>Saves new HeightClassification entity into the database.</summary>
        protected override Int32 PersistNewItem(HeightClassification item)
        {
            // The insert result is narrowed to Int32, throwing OverflowException when out of
            // range.
            return Convert.ToInt32(DataAccessRepository.Insert(item));
        }

        #endregion

                #region PersistUpdatedItem

        /// <summary>Saves changes of HeightClassification entity into the database.</summary>
        public override Int32 PersistUpdatedItem(IEntity item)
		{
		    return base.PersistUpdatedItem(item);
		}

        /// <summary>Saves changes of HeightClassification entity into the database.</summary>
        protected override Int32 PersistUpdatedItem(HeightClassification item)
        {
            // Unlike the other repositories, this update has no positive-id guard, so an id of 0
            // is sent to the database as is.
            HeightClassificationid = item.HeightClassificationId;
            // The number of rows matched by HeightClassificationId is returned directly, and is 0
            // when none match.
            return DataAccessRepository.Update(item, i => i.HeightClassificationId == HeightClassificationid);
        }

        #endregion

                #region PersistDeletedItem

        /// <summary>Saves deleted HeightClassification entity into the database.</summary>
        public override Int32 PersistDeletedItem(IEntity item)
		{
		    return base.PersistDeletedItem(item);
		}

        /// <summary>Saves deleted HeightClassification entity into the database.</summary>
        protected override Int32 PersistDeletedItem(HeightClassification item)
        {
            // This delete also has no id guard; every row whose id equals the given value is
            // deleted.
            HeightClassificationid = item.HeightClassificationId;
            return DataAccessRepository.Delete<HeightClassification>(i => i.HeightClassificationId == HeightClassificationid);
        }

        #endregion
                #region FindAll

        /// <summary>Returns all HeightClassification entities from the database.</summary>
        public override IList<HeightClassification> FindAll()
        {
            var cmd = DataAccessRepository.Query<HeightClassification>()
                                      .OrderBy(o=>o.HeightClassificationId)
                                      .BuildSqlQuery();
            var query = new List<HeightClassification>();
            // The cast requires Query to return a List<HeightClassification>.
            return query = (List<HeightClassification>) this.DataAccessRepository.Query(cmd.CommandText, query);
        }

        #endregion
        #region FindBy

        /// <summary>Finds HeightClassification entity for specified id.</summary> 
		public override HeightClassification FindBy(object key)
		{
			// Loads all classifications and returns the first id match, or null.
			foreach(HeightClassification item in this.FindAll())
			{
                            // The key must be a boxed Int32 for this comparison.
                            if(item.HeightClassificationId == (Int32)key)
                            {
                                return item;
                            }
			}

			return null;
		}
            /// <summary>
            /// Whatever name is passed, this returns null and never queries the database.
            /// </summary>
            public HeightClassification GetByName(string name)
            {
                return null;
            }

        #endregion
    }
}
