namespace ElvoNex.Pharmacy.Service.Models
{
    /// <summary>
    /// Stored as numbers in HIX_Prescriptions.Type.
    /// </summary>
    public enum ResultType
    {
    }

    /// <summary>
    /// Stored as numbers in HIX_Prescriptions.Status and HIO_Prescriptions.SendStatus.
    /// </summary>
    public enum PrescriptionStatus
    {
    }

    /// <summary>
    /// Stored as numbers in IRI_Prescriptions.Status.
    /// </summary>
    public enum IranInsurancePrescriptionStatus
    {
    }
}
