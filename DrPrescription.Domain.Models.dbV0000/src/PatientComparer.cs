/*
 * Equality comparer for Patient that matches on PatientId and treats a pair of nulls as equal.
 */
using System;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000
{
    public class PatientComparer:IEqualityComparer<Patient>
    {
        /// <summary>
        /// With the hash fixed at 1, Distinct or a HashSet using this comparer falls back to
        /// calling Equals for each comparison.
        /// </summary>
        public int GetHashCode(Patient uri)
        {
            return 1;
        }

        public bool Equals(Patient x, Patient y)
        {
            if (x == null && y == null) { return true; }
            if (x == null && y != null) { return false; }
            if (x != null && y == null) { return false; }

            if (x.GetType() != y.GetType()) { return false; }

            return x.PatientId.Equals(y.PatientId);
        }
    }
}
