/*
 * Shapes for dispensed items: medications, equipment and extra expenses. HIXMedicationInfo pairs
 * the prescribed item (generic code, requested count) with what was handed out (national drug
 * code, delivered count, date, costs). The cost breakdown holds six separate Amount values that
 * nothing here checks against one another.
 */
namespace ElvoNex.Pharmacy.Service.Models
{
    public class HIXMedicalEquipmentInfo
    {
        public Name productName { get; set; }
        public Quantity productSize { get; set; }
        public Name productModel { get; set; }
    }

    /// <summary>
    /// Either part may be null; nothing here requires both.
    /// </summary>
    public class HIXMedicationInfo
    {
        public AcceptedMedicationItemInfo acceptedMedicationItemInfo { get; set; }
        public CheckedOutMedicationItemInfo checkedOutMedicationItemInfo { get; set; }
        public bool useSubstitutionMedication { get; set; }
    }

    /// <summary>
    /// Identified by generic code, while the checked-out item uses the national drug code.
    /// </summary>
    public class AcceptedMedicationItemInfo
    {
        public Identifier genericCode { get; set; }
        public Text frequencyUsage { get; set; }
        public Quantity medicationCount { get; set; }
    }

    public class CheckedOutMedicationItemInfo
    {
        public Identifier nationalDrugCode { get; set; }
        public Text frequencyUsage { get; set; }
        public Quantity deliveredMedicationCount { get; set; }
        public Date medicationDeliverDate { get; set; }
        public CheckedOutMedicationCosts costs { get; set; }
    }

    /// <summary>
    /// Each share is stored as given; totalCost is not computed from the other parts.
    /// </summary>
    public class CheckedOutMedicationCosts
    {
        public Amount totalCost { get; set; }
        public Amount insuranceContribution { get; set; }
        public Amount patientContribution { get; set; }
        public Amount differenceOfInsuranceCoverAndPrice { get; set; }
        public Amount supplementaryContribution { get; set; }
        public Amount payableByPatient { get; set; }
    }

    /// <summary>
    /// Pairs a text title with an Amount for one extra charge.
    /// </summary>
    public class OtherExpense
    {
        public Text titleOfMedicalExpenses { get; set; }
        public Amount costOfMedicalExpenses { get; set; }
    }
}
