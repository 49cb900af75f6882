/*
 * Handles OtherRef rows in the shared SQLite file. Inserts return the new key as an int, updates
 * and deletes match on OtherRefId and return affected-row counts, and reads fetch the whole table
 * ordered by id. Update and delete copy the item's key into the public OtherRefId field, which the
 * filter lambdas read, and skip the database when that key is not positive. Single-row lookups
 * filter the full list in memory.
 */
using System;
using System.Collections.Generic;
using SpeedyMVP.Infrastructure.Models;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Data.Common;

using SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyData.DataAccess;
using System.Data;
using PCLAppConfig;
using System.IO;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
	class OtherRefRepository : RepositoryBase<OtherRef>, IOtherRefRepositorydbV0000
	{
		/// <summary>
		/// This field shares its name with the entity property: inside the lambdas, i.OtherRefId is
		/// the row's column and the bare OtherRefId is this field.
		/// </summary>
		public int OtherRefId;
		
		public OtherRefRepository() : this(null)
		{
		}
		public OtherRefRepository(IUnitOfWork u)
			: base
			(
				u,
				  "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";",
				"Microsoft.Data.SQLite"
			)
		{

		}
		public override int PersistNewItem(IEntity item) { return base.PersistNewItem(item); }
		protected override Int32 PersistNewItem(OtherRef item)
		{
			return Convert.ToInt32(DataAccessRepository.Insert(item));
		}
		protected async override Task<Int32> PersistNewItemAsync(OtherRef item)
		{
			return Convert.ToInt32(await DataAccessRepository.InsertAsync(item));
		}
		public override int PersistUpdatedItem(IEntity item) { return base.PersistUpdatedItem(item); }
		protected override Int32 PersistUpdatedItem(OtherRef item)
		{
			OtherRefId = item.OtherRefId;
			int rowsAffected = 0;

			// Keys of 0 or less send nothing to the database and report 0 rows; for example, an
			// OtherRef with OtherRefId 0 yields 0.
			if (OtherRefId > 0)
			{
				rowsAffected = DataAccessRepository.Update(
				  item,
				  i => i.OtherRefId == OtherRefId
				  );
			}
			return rowsAffected;
		}
		public override int PersistDeletedItem(IEntity item) { return base.PersistDeletedItem(item); }
		protected override Int32 PersistDeletedItem(OtherRef item)
		{
			OtherRefId = item.OtherRefId;
			int rowsAffected = 0;

			if (OtherRefId > 0)
			{
				rowsAffected = DataAccessRepository.Delete(
				  i => i.OtherRefId == OtherRefId);
			}
			return rowsAffected;
		}

		public override IList<OtherRef> FindAll()
		{
			DbCommand dbcommand = DataAccessRepository.Query<OtherRef>().OrderBy(o => o.OtherRefId).BuildSqlQuery();
			var products = new List<OtherRef>();
			return products = (List<OtherRef>)DataAccessRepository.Query<OtherRef>(dbcommand.CommandText, products);
		}
		public async override Task<IList<OtherRef>> FindAllAsync()
		{
			DbCommand dbcommand = DataAccessRepository.Query<OtherRef>().OrderBy(o => o.OtherRefId).BuildSqlQuery();
			var products = new List<OtherRef>();
			return (await DataAccessRepository.QueryAsync<OtherRef>(dbcommand.CommandText, products)).ToList();
		}

		public override OtherRef FindBy(object key)
		{
			// Returns the first match or null. The key must box an int, so passing a long or a
			// string throws InvalidCastException.
			return (this.FindAll()).Where(w => w.OtherRefId == (int)key).FirstOrDefault();
		}
		public async override Task<OtherRef> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.OtherRefId == (int)key).FirstOrDefault();
		}
		protected async override Task<Int32> PersistUpdatedItemAsync(OtherRef item)
		{
			OtherRefId = item.OtherRefId;
			// The object variable holds the result of UpdateAsync, and Convert.ToInt32 turns it,
			// or the untouched 0, into the count.
			Object rowsAffected = 0;

			if (OtherRefId > 0)
			{
				rowsAffected = await DataAccessRepository.UpdateAsync(
				  item,
				  i => i.OtherRefId == OtherRefId
				  );
			}
			return Convert.ToInt32(rowsAffected);

		}
	}
}
