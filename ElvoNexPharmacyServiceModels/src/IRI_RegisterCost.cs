/*
 * Plain data holder for one cost registration, linking a prescription and insured person to a
 * transaction code, an obligation and service, and a set of long amounts. It has no persistence
 * attributes or methods, and its ConfirmWarnFraud is nullable, unlike the bool on
 * IranInsurancePrescription.
 */
namespace ElvoNex.Pharmacy.Service.Models
{
    public class IRI_RegisterCost
    {
        public long Id { get; set; }

        public long PrescriptionId { get; set; }

        public string TransactionCode { get; set; }

        public string NationalCode { get; set; }

        public string ContractNumber { get; set; }

        public long InsuredPersonId { get; set; }

        public long CoveredAmount { get; set; }

        public string ObligationCode { get; set; }

        public long ServiceId { get; set; }

        public long ExtraObligationCeiling { get; set; }

        public long FirstCoverAmount { get; set; }

        public long FranchiseAmount { get; set; }

        public long NonInsuredExpense { get; set; }

        public long TotalAmount { get; set; }

        public bool? ConfirmWarnFraud { get; set; }

    }
}
