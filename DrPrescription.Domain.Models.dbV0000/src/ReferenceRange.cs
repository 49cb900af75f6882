/*
 * Internal class holding a range id, float minimum and maximum values and a unit string; it has no
 * mapping attributes and no base class.
 */
namespace DrPrescription.Domain.Models.dbV0000
{
    class ReferenceRange
    {
        public int RefRangeId
        {
            get;
            set;
        }

        public float MinValue
        {
            get;
            set;
        }

        public float MaxValue
        {
            get;
            set;
        }

        public string Unit
        {
            get;
            set;
        }
    }
}
