/*
 * Categories numbered from 1 to UNDEFINED as 7, so default(WHOState), which is 0, matches no
 * member.
 */
namespace DrPrescription.Domain.Models
{
    public enum WHOState
    {
        HYPOTENSION =1,
        NORMAL ,
        PRE_HYPERTENSION,
        STAGE_1,
        STAGE_2,
        STAGE_3,
        UNDEFINED

    }
}
