/*
 * Groups into one object everything sent for a dispensed prescription: admission, insurance, cost,
 * patient and pharmacy data, plus lists of medications, compounded medications and equipment.
 * Fields are only held, with no logic.
 */
using System.Collections.Generic;
using ElvoNex.Pharmacy.Models;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Service.Models
{
    /// <summary>
    /// Root shape for one dispensed prescription. insuranceInfo comes from ElvoNex.Pharmacy.Models;
    /// the other parts are defined in this namespace.
    /// </summary>
    public class HIXDispensedPrescription
    {
        public HIXOriginVo originVo { get; set; }
        public HIXAdmissionInfo admissionInfo { get; set; }
        /// <summary>
        /// Fully qualified to take the insurance type from ElvoNex.Pharmacy.Models.
        /// </summary>
        public ElvoNex.Pharmacy.Models.HIXInsuranceInfo insuranceInfo { get; set; }
        public HIXPrescriptionCostInfo prescriptionCostInfo { get; set; }
        /// <summary>
        /// The three item lists are separate collections; any of them may be null when unset.
        /// </summary>
        public List<HIXMedicationInfo> medicationsInfo { get; set; }
        public List<HIXCombinationalMedicationInfo> combinationalMedicationsInfo { get; set; }
        public List<HIXMedicalEquipmentInfo> medicalEquipmentsInfo { get; set; }
        public HIXPatientInfo patientInfo { get; set; }
        public HIXPharmacyInfo pharmacyInfo { get; set; }
        /// <summary>
        /// Reuses the Date shape, so the calendar is stated alongside the date string.
        /// </summary>
        public Date prescriptionDate { get; set; }
        public int therapyDuration { get; set; }
    }
}
