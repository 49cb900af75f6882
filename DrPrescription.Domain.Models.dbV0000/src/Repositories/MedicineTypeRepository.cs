/*
 * Persists MedicineType rows in the same SQLite file as the other repositories and reads them back
 * ordered by id. Inserts return the new key converted to int. Updates and deletes match rows on
 * MedicineTypeId, which each call first copies into the public MedicineTypeid field read by the
 * filter expression. Lookups by key load the whole table and search it in memory.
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
	public class MedicineTypeRepository : RepositoryBase<MedicineType>, IMedicineTypeRepositorydbV0000
	{
		public int MedicineTypeid;
		public MedicineTypeRepository() : this(null)
		{
		}
		public MedicineTypeRepository(IUnitOfWork u)
			: base
			(
				u,
				  "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, "MyHealth0000.db") + ";",
				"Microsoft.Data.SQLite"
			)
		{

		}
		public override int PersistNewItem(IEntity item) { return base.PersistNewItem(item); }
		protected override Int32 PersistNewItem(MedicineType item)
		{
			return Convert.ToInt32(DataAccessRepository.Insert(item));
		}
		public override int PersistUpdatedItem(IEntity item) { return base.PersistUpdatedItem(item); }
		protected override Int32 PersistUpdatedItem(MedicineType item)
		{
			MedicineTypeid = item.MedicineTypeId;
			// Unlike PersistUpdatedItemAsync, this has no positive-key check, so the update is
			// issued for any key. It returns however many rows match, for example 0 for key 0 when
			// no such row exists.
			return DataAccessRepository.Update(item, i => i.MedicineTypeId == MedicineTypeid);
		}
		public override int PersistDeletedItem(IEntity item) { return base.PersistDeletedItem(item); }
		protected override Int32 PersistDeletedItem(MedicineType item)
		{
			MedicineTypeid = item.MedicineTypeId;
			// As with the update, the delete runs for any key, and the returned count is the
			// number of rows whose MedicineTypeId matches.
			return DataAccessRepository.Delete(i => i.MedicineTypeId == MedicineTypeid);
		}

		public override IList<MedicineType> FindAll()
		{
			DbCommand dbcommand = DataAccessRepository.Query<MedicineType>().OrderBy(o => o.MedicineTypeId).BuildSqlQuery();
			var products = new List<MedicineType>();
			return products = (List<MedicineType>)DataAccessRepository.Query<MedicineType>(dbcommand.CommandText, products);
		}

		public override MedicineType FindBy(object key)
		{
			// Scans the id-ordered list and returns the first row whose id equals the key, or
			// null. The key must be a boxed int, or the unboxing cast throws.
			foreach (MedicineType row in this.FindAll())
			{
				if (row.MedicineTypeId == (int)key)
				{
					return row;
				}
			}
			return null;

		}
		public MedicineType GetByName(string name)
		{
			return null;
		}

		public async override Task<MedicineType> FindByAsync(object key)
		{
			return (await FindAllAsync()).Where(w => w.MedicineTypeId == (int)key).FirstOrDefault();
		}
		public async override Task<IList<MedicineType>> FindAllAsync()
		{
			DbCommand dbcommand = DataAccessRepository.Query<MedicineType>().OrderBy(o => o.MedicineTypeId).BuildSqlQuery();
			var products = new List<MedicineType>();
			return (await DataAccessRepository.QueryAsync<MedicineType>(dbcommand.CommandText, products)).ToList();
		}

		protected async override Task<Int32> PersistNewItemAsync(MedicineType item)
		{
			return Convert.ToInt32(await DataAccessRepository.InsertAsync(item));
		}
		protected async override Task<Int32> PersistUpdatedItemAsync(MedicineType item)
		{
			MedicineTypeid = item.MedicineTypeId;
			Object rowsAffected = 0;

			// A key of 0 or less skips the update and returns 0.
			if (MedicineTypeid > 0)
			{
				rowsAffected = await DataAccessRepository.UpdateAsync(
				  item,
				  i => i.MedicineTypeId == MedicineTypeid
				  );
			}
			return Convert.ToInt32(rowsAffected);
		}
	}
}
