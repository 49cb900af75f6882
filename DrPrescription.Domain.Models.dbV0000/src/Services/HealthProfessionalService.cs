/*
 * Wraps a repository of HealthProfessional records with lookup, listing, insert, update and delete
 * operations, with async versions of the lookups and listing. Writes come in two styles: each
 * ViaUOW method stages its changes through the repository and then calls CommitForUOW straight
 * away, while each of the other write methods returns the int from a single Persist call on the
 * repository. RegisterHealthProfessional differs from both by assigning through the repository's
 * indexer and committing the service's own UnitOfWork.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using SpeedyMVP.Infrastructure.Models;
using SpeedyData.DataAccess;
using SpeedyData.AutoQueries;
using DrPrescription.Domain.Models.dbV0000.Repositories;
using DrPrescription.Domain.Models.dbV0000;

namespace DrPrescription.Domain.Models.dbV0000.Services
{
    internal class HealthProfessionalService : ServiceBase<HealthProfessional>, IHealthProfessionalService
    {
        private readonly IHealthProfessionalRepositorydbV0000 m_iHealthProfessionalRepository;


        public HealthProfessionalService()
		{
            // The repository is built with base.UnitOfWork, the same unit of work that
            // RegisterHealthProfessional later commits.
            m_iHealthProfessionalRepository = RepositoryFactory.GetRepository<IHealthProfessionalRepositorydbV0000, HealthProfessional>(base.UnitOfWork);
		}

        #region New Methods
		
        public void RegisterHealthProfessional(HealthProfessional HealthProfessional)
        {
            // There is no null check here, so a null argument throws NullReferenceException when
            // HealthProfessionalId is read, before anything is committed.
            this.m_iHealthProfessionalRepository[HealthProfessional.HealthProfessionalId] = HealthProfessional;
            // This commits the shared UnitOfWork rather than calling the repository's CommitForUOW
            // as the ViaUOW methods do.
            UnitOfWork.Commit();
        }

        public HealthProfessional GetHealthProfessionalById(int HealthProfessionalId)
		{
			// An id of 0 gets null back without the repository being queried.
			if (HealthProfessionalId == 0)
				return null;
            return this.m_iHealthProfessionalRepository.FindBy(HealthProfessionalId);
		}

        public async Task<HealthProfessional> GetHealthProfessionalByIdAsync(int HealthProfessionalId)
        {
            if (HealthProfessionalId == 0)
                return null;
            return await this.m_iHealthProfessionalRepository.FindByAsync(HealthProfessionalId);
        }

        public HealthProfessional GetHealthProfessionalByName(string HealthProfessionalSN)
        {
            // A null, empty or whitespace-only name returns null without loading any records.
            if (string.IsNullOrWhiteSpace(HealthProfessionalSN))
                return null;
            // Every record is loaded and the first whose Name equals the argument is returned;
            // string == is ordinal and case-sensitive, so "smith" does not match "Smith", and no
            // match falls through to null.
            foreach(var l_HealthProfessional in m_iHealthProfessionalRepository.FindAll())
            {
                if (l_HealthProfessional.Name == HealthProfessionalSN)
                    return l_HealthProfessional;
            }
            return null;
        }

        public async Task<HealthProfessional> GetHealthProfessionalByNameAsync(string HealthProfessionalSN)
        {
            if (string.IsNullOrWhiteSpace(HealthProfessionalSN))
                return null;
            // The full list is awaited first, then scanned with the same case-sensitive,
            // first-match rule as the synchronous version.
            var l_HealthProfessionals = await m_iHealthProfessionalRepository.FindAllAsync();
            foreach (var l_HealthProfessional in l_HealthProfessionals)
            {
                if (l_HealthProfessional.Name == HealthProfessionalSN)
                    return l_HealthProfessional;
            }
            return null;
        }

        public IList<HealthProfessional> GetHealthProfessionals()
        {
            return this.m_iHealthProfessionalRepository.FindAll();
        }

        public async Task<IList<HealthProfessional>> GetHealthProfessionalsAsync()
        {
            return await this.m_iHealthProfessionalRepository.FindAllAsync();
        }


        public virtual void DeleteHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
                throw new ArgumentNullException("HealthProfessional");

            // RemoveViaUOW only stages the removal; the CommitForUOW call after it applies the
            // change, so without that call the delete would stay pending.
            m_iHealthProfessionalRepository.RemoveViaUOW(HealthProfessional);
            m_iHealthProfessionalRepository.CommitForUOW();
		}

        public virtual int DeleteHealthProfessional(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
                throw new ArgumentNullException("HealthProfessional");

            // The repository's int result is returned as is, with no unit-of-work commit involved.
            return m_iHealthProfessionalRepository.PersistDeletItem(HealthProfessional);
        }

        public virtual void InsertHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
                throw new ArgumentNullException("HealthProfessional");

            m_iHealthProfessionalRepository.AddViaUOW(HealthProfessional);
            m_iHealthProfessionalRepository.CommitForUOW();
		}

        public virtual void InsertHealthProfessionalsViaUOW(IList<HealthProfessional> HealthProfessionals)
        {
            if (HealthProfessionals == null)
                throw new ArgumentNullException("HealthProfessionals");

            // Each item is staged in list order and a single CommitForUOW follows the loop, so
            // three items give three staged adds and one commit; an empty list skips the loop and
            // still reaches the commit.
            foreach (var l_HealthProfessional in HealthProfessionals)
            {
                m_iHealthProfessionalRepository.AddViaUOW(l_HealthProfessional);
            }
            m_iHealthProfessionalRepository.CommitForUOW();
        }

        public virtual int InsertHealthProfessional(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
                throw new ArgumentNullException("HealthProfessional");

            return m_iHealthProfessionalRepository.PersistAddItem(HealthProfessional);
        }

        public virtual void UpdateHealthProfessionalViaUOW(HealthProfessional HealthProfessional)
		{
			if (HealthProfessional == null)
                throw new ArgumentNullException("HealthProfessional");

            // The update is only staged until the CommitForUOW on the next line runs.
            m_iHealthProfessionalRepository.UpdateViaUOW(HealthProfessional);
            m_iHealthProfessionalRepository.CommitForUOW();
		}

        public virtual int UpdateHealthProfessional(HealthProfessional HealthProfessional)
        {
            if (HealthProfessional == null)
                throw new ArgumentNullException("HealthProfessional");

            return this.m_iHealthProfessionalRepository.PersistUpdateItem(HealthProfessional);
        }
		#endregion
	


    }
}
