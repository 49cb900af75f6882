/*
 * Extends the generic LabTestRef repository contract with a synchronous and a Task-based lookup by
 * int id. The interface is internal to its assembly.
 */
using SpeedyMVP.Infrastructure.Models;
using System.Threading.Tasks;

namespace DrPrescription.Domain.Models.dbV0000.Repositories
{
    interface ILabTestRefRepository : IRepository<LabTestRef>
    {
        LabTestRef GetLabTestRefsGraph(int labtestrefid);
        Task<LabTestRef> GetLabTestRefsGraphAsync(int labtestrefid);
    }
}
