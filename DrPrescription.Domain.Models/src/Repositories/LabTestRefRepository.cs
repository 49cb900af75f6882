using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data.Common;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using SpeedyData.AutoQueries.Mappings.Mappers;
using SpeedyMVP.Infrastructure.Models;
using PCLAppConfig;

namespace DrPrescription.Domain.Models.Repositories
{
	/// <summary>
	/// Repository for lab test references, with the graph of their test results and field results.
	/// </summary>
	internal class LabTestRefRepository : RepositoryBase<LabTestRef>, ILabTestRefRepository
	{
		/// <summary>
		/// Id of the last item updated or deleted; the filter lambdas read it from this field.
		/// </summary>
		public int LabTestRefid;
		private int labTestRefId;

		public LabTestRefRepository()
			: this(Owner: null)
		{
		}

		/// <summary>
		/// A null owner is allowed and is what the parameterless constructor passes. The connection
		/// string points at AppConstants.NewDbName under the configured root path.
		/// </summary>
		public LabTestRefRepository(IUnitOfWork Owner)
			: base(Owner,
                     "Data Source=" + Path.Combine(ConfigurationManager.TheRootPath, AppConstants.NewDbName) + ";",
                     "Microsoft.Data.SQLite")
		{
		}

		public override int PersistNewItem(IEntity item)
		{
			return base.PersistNewItem(item);
		}

		protected override int PersistNewItem(LabTestRef item)
		{
			return Convert.ToInt32(this.DataAccessRepository.Insert(item));
		}

		protected async override Task<int> PersistNewItemAsync(LabTestRef item)
		{
			return Convert.ToInt32(await this.DataAccessRepository.InsertAsync(item));
		}

		public override int PersistUpdatedItem(IEntity item)
		{
			return base.PersistUpdatedItem(item);
		}

		/// <summary>
		/// An item without a positive LabTestRefId has no stored row: nothing is sent and 0 is returned.
		/// </summary>
		protected override int PersistUpdatedItem(LabTestRef item)
		{
			LabTestRefid = item.LabTestRefId;

			int r = 0;
			if (LabTestRefid > 0)
			{
				r = this.DataAccessRepository.Update(item,
					i => i.LabTestRefId == LabTestRefid
				);
			}

			return r;
		}

		public override int PersistDeletedItem(IEntity item)
		{
			return base.PersistDeletedItem(item);
		}

		protected override int PersistDeletedItem(LabTestRef item)
		{
			LabTestRefid = item.LabTestRefId;

			int r = 0;
			if (LabTestRefid > 0)
			{
				r = this.DataAccessRepository.Delete<LabTestRef>(
					i => i.LabTestRefId == LabTestRefid
				);
			}

			return r;
		}

		public override IList<LabTestRef> FindAll()
		{
			DbCommand c = this.DataAccessRepository.Query<LabTestRef>()
				.OrderBy(o => o.LabTestRefId)
				.BuildSqlQuery();

			List<LabTestRef> res = new List<LabTestRef>();
			return res = (List<LabTestRef>)this.DataAccessRepository.Query(c.CommandText, res);
		}

		public async override Task<IList<LabTestRef>> FindAllAsync()
		{
			DbCommand c = this.DataAccessRepository.Query<LabTestRef>()
				.OrderBy(o => o.LabTestRefId)
				.BuildSqlQuery();

			List<LabTestRef> res = new List<LabTestRef>();
			return (await this.DataAccessRepository.QueryAsync(c.CommandText, res)).ToList();
		}

		/// <summary>
		/// Loads every row and filters in memory; the key must be a boxed int. Returns null when
		/// no row has that id.
		/// </summary>
		public override LabTestRef FindBy(object key)
		{
			return FindAll()
				.Where(w => w.LabTestRefId == (int)key)
				.FirstOrDefault();
		}

		public async override Task<LabTestRef> FindByAsync(object key)
		{
			return (await FindAllAsync())
				.Where(w => w.LabTestRefId == (int)key)
				.FirstOrDefault();
		}

		protected override async Task<int> PersistUpdatedItemAsync(LabTestRef item)
		{
			LabTestRefid = item.LabTestRefId;

			object r = 0;
			if (LabTestRefid > 0)
			{
				r = await this.DataAccessRepository.UpdateAsync(item,
					i => i.LabTestRefId == LabTestRefid
				);
			}

			return Convert.ToInt32(r);
		}

		/// <summary>
		/// Gets the LabTestRef with its test results and their field results; null when no row
		/// has the id. Both joins are left joins, so a ref with no results still comes back.
		/// </summary>
		public LabTestRef GetLabTestRefsGraph(int labtestrefid)
		{
			this.labTestRefId = labtestrefid;
			ICollection<LabTestRef> resultSetLabTestRef = new Collection<LabTestRef>();

			DbCommand cmd1 = this.DataAccessRepository.Query<LabTestRef>()
			.Join(JoinType.LeftJoin, i => i.TestResults, (i, u) => i.LabTestRefId == u.LabTestRefId )
			.Join(JoinType.LeftJoin, e => e.FieldResults, (e, c) => e.TestResultId == c.TestResultId )
			.Where(g => g.LabTestRefId == labTestRefId)
			.BuildSqlQuery();

			resultSetLabTestRef = this.DataAccessRepository.QueryToEntitiesRelationship(cmd1.CommandText, resultSetLabTestRef);
			return resultSetLabTestRef.FirstOrDefault();
		}

		public async Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid)
		{
			this.labTestRefId = labtestrefid;
			ICollection<LabTestRef> resultSetLabTestRef = new Collection<LabTestRef>();

			DbCommand cmd1 = this.DataAccessRepository.Query<LabTestRef>()
			.Join(JoinType.LeftJoin, i => i.TestResults, (i, u) => i.LabTestRefId == u.LabTestRefId )
			.Join(JoinType.LeftJoin, e => e.FieldResults, (e, c) => e.TestResultId == c.TestResultId )
			.Where(g => g.LabTestRefId == labTestRefId)
			.BuildSqlQuery();

			resultSetLabTestRef = await this.DataAccessRepository.QueryToEntitiesRelationshipAsync(cmd1.CommandText, resultSetLabTestRef);
			return resultSetLabTestRef.FirstOrDefault();
		}
	}
}
