/*
 * Enumerates four prescription retrieval outcomes, two of them error cases.
 */
namespace ElvoNex.Pharmacy.Models
{
    public enum GetPrescriptionType
    {
        Unsent,
        Received,
        ErrorForId,
        ErrorForSetting
    }
}
