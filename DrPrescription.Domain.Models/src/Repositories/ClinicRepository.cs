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
	/// Repository for clinics. Update and delete match rows by ClinicId; reads come back ordered by ClinicId.
	/// </summary>
	internal class ClinicRepository : RepositoryBase<Clinic>, IClinicRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int Clinicid;

		public ClinicRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public ClinicRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(Clinic item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(Clinic item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive ClinicId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(Clinic item)
		{
			Clinicid = item.ClinicId;

			int r = 0;
			if (Clinicid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.ClinicId == Clinicid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(Clinic item)
		{
			Clinicid = item.ClinicId;

			int r = 0;
			if (Clinicid > 0)
			{
				r = this.DataAccessRepository.Delete<Clinic>(
					i => i.ClinicId == Clinicid
				);
			}

			return r;
		}

		public override IList<Clinic> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<Clinic>()
				.OrderBy(o => o.ClinicId)
				.BuildSqlQuery();

			List<Clinic> res = new List<Clinic>();
			return res = (List<Clinic>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<Clinic>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<Clinic>()
				.OrderBy(o => o.ClinicId)
				.BuildSqlQuery();

			List<Clinic> res = new List<Clinic>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override Clinic FindBy(object key)
		{
			return FindAll()
				.Where(w => w.ClinicId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<Clinic> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.ClinicId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(Clinic item)
		{
			Clinicid = item.ClinicId;

			object r = 0;
			if (Clinicid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.ClinicId == Clinicid
				);
			}

			return Convert.ToInt32(r);
		}
	}
}
