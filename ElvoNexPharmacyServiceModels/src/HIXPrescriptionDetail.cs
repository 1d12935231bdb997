/*
 * Receives one row of the procedure's second result table, which describes a single dispensed
 * drug: its generic and national codes, counts, delivery date, cost split and frequency text.
 * generateModel turns each instance into one medication entry, casting the double counts and costs
 * to float.
 */
using System;

namespace ElvoNex.Pharmacy.Service.Models
{
    public class HIXPrescriptionDetail
    {
       
        public long PrescriptionId { get; set; }
        public string AcceptedMedicationItemInfoGenericCode { get; set; }

        public double AcceptedMedicationItemInfoMedicationCount { get; set; }
        public string CheckedOutMedicationItemInfoNationalDrugCode { get; set; }

        public double AcceptedMedicationItemInfoDeliveredMedicationCount { get; set; }
        public DateTime CheckedOutMedicationItemInfoMedicationDeliverDate { get; set; }
        public double CostsTotalCost { get; set; }
        public double CostsInsuranceContribution { get; set; }
        public double CostsPatientContribution { get; set; }
        public double CostsDifferenceOfInsuranceCoverAndPrice { get; set; }

        public double CostsPayableByPatient { get; set; }
        public string FrequencyUsageContent { get; set; }
        public HIXPrescriptionDetail()
        {
        }
    }
}
