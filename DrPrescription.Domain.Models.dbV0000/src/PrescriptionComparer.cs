/*
 * Matches Prescription objects on PrescriptionId; null against non-null is unequal, and differing
 * runtime types are unequal even when ids match.
 */
using System;
using System.Collections.Generic;

namespace DrPrescription.Domain.Models.dbV0000
{
    public class PrescriptionComparer:IEqualityComparer<Prescription>
    {
        /// <summary>
        /// The parameter is ignored and the hash is always 1, which stays consistent with Equals
        /// for any ids.
        /// </summary>
        public int GetHashCode(Prescription uri)
        {
            return 1;
        }

        public bool Equals(Prescription x, Prescription y)
        {
            if (x == null && y == null) { return true; }
            if (x == null && y != null) { return false; }
            if (x != null && y == null) { return false; }

            if (x.GetType() != y.GetType()) { return false; }

            return x.PrescriptionId.Equals(y.PrescriptionId);
        }
    }
}
