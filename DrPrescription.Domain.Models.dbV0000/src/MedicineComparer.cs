/*
 * Compares Medicine objects by MedicineId, after requiring both to be non-null and of the same
 * runtime type; two nulls count as equal.
 */
using System;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000
{
    public class MedicineComparer:IEqualityComparer<Medicine>
    {
        public int GetHashCode(Medicine uri)
        {
            return 1;
        }

        public bool Equals(Medicine x, Medicine y)
        {
            if (x == null && y == null) { return true; }
            if (x == null && y != null) { return false; }
            if (x != null && y == null) { return false; }

            // A derived instance never equals a plain Medicine, even with the same id.
            if (x.GetType() != y.GetType()) { return false; }

            return x.MedicineId.Equals(y.MedicineId);
        }
    }
}
