using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;

namespace DrPrescription.Domain.Models.Repositories
{
	/// <summary>
	/// Repository for lab test fields.
	/// </summary>
	internal class FieldRepository : RepositoryBase<Field>, IFieldRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int Fieldid;

		public FieldRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public FieldRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Field item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Field item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive FieldId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(Field item)
		{
			Fieldid = item.FieldId;

			int r = 0;
			if (Fieldid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.FieldId == Fieldid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Field item)
		{
			Fieldid = item.FieldId;

			int r = 0;
			if (Fieldid > 0)
			{
				r = this.DataAccessRepository.Delete<Field>(
					i => i.FieldId == Fieldid
				);
			}

			return r;
		}

		public override IList<Field> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<Field>()
				.OrderBy(o => o.FieldId)
				.BuildSqlQuery();

			List<Field> res = new List<Field>();
			return res = (List<Field>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Field>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Field>()
				.OrderBy(o => o.FieldId)
				.BuildSqlQuery();

			List<Field> res = new List<Field>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override Field FindBy(object key)
		{
			return FindAll()
				.Where(w => w.FieldId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<Field> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.FieldId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(Field item)
		{
			Fieldid = item.FieldId;

			object r = 0;
			if (Fieldid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.FieldId == Fieldid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
