/*
 * Decides MedicineData equality by MedicineDataId, once both arguments are non-null and share a
 * runtime type.
 */
using System;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000
{
    public class MedicineDataComparer:IEqualityComparer<MedicineData>
    {
        public int GetHashCode(MedicineData uri)
        {
            return 1;
        }

        public bool Equals(MedicineData x, MedicineData y)
        {
            if (x == null && y == null) { return true; }
            if (x == null && y != null) { return false; }
            if (x != null && y == null) { return false; }

            // The type check runs first, so a derived object with the same MedicineDataId as a
            // base one still compares unequal.
            if (x.GetType() != y.GetType()) { return false; }

            return x.MedicineDataId.Equals(y.MedicineDataId);
        }
    }
}
