/*
 * Adds one query that returns weight classifications joined with their height data.
 * WeightClassificationRepository implements it.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    public interface IWeightClassificationRepository : IRepository<WeightClassification>
    {
        IList<WeightClassification> GetAllWeightAndHeightClassifications();
    }
}
