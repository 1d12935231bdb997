/*
 * Receives the first result table of sp_HIX_GetPrescriptionByID, which is also the name in its
 * SelectTransaction attribute. generateModel reads only the first row and copies its fields into
 * the admission, insurance, patient, pharmacy, cost and date sections of the message. Decimal
 * costs become float amounts and DateTime values become yyyy-MM-dd text.
 */
using ElvoNex.Pharmacy.Models;
using SSM.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Transactions;

namespace ElvoNex.Pharmacy.Service.Models
{
    [SelectTransaction("sp_HIX_GetPrescriptionByID")]
    public class HIXPrescriptionHeader
    {
        [IgnoreType]
        [PrimaryKey]
        [Identity]
        public long PrescriptionId { get; set; }

        public DateTime AdmissionDate { get; set; }
        public string AttendingDoctorInfoMedicalCouncilCode { get; set; }
        public int AttendingDoctorInfoSpeciality { get; set; }
        public string InsuranceNumber { get; set; }
        public DateTime InsuranceBookletExpirationDate { get; set; }
        public int InsuranceBookletPageNumber { get; set; }
        public string PatientInfoFullName { get; set; }
        public string PatientInfoPatientId { get; set; }
        public DateTime PatientInfoBirthDate { get; set; }
        public string PatientInfoMobielNumber { get; set; }
        public Gender PatientInfoGenderGender { get; set; }
        public string PharmacyInfoPharmacyCode { get; set; }
        public string TMedicalCouncilCode { get; set; }
        public string PharmacyInfoPharmacistFounderInfo { get; set; }
        public string PharmacyInfoDispenserInfo { get; set; }
        public decimal PrescriptionCostInfoTotalCost { get; set; }
        public decimal PrescriptionCostInfoTechnicalCost { get; set; }
        public decimal PrescriptionCostInfoDiscount { get; set; }
        public decimal PrescriptionCostInfoPayableByPatient { get; set; }
        public decimal PrescriptionCostInfoAutomation { get; set; }
        public DateTime DispensedPrescriptionPrescriptionDate { get; set; }

        [IgnoreType]
        public int InsuranceOrganizationCode { get; set; }
        /// <summary>
        /// generateModel does not fill this list; it takes the detail rows from the procedure's
        /// second table into a separate array.
        /// </summary>
        public List<HIXPrescriptionDetail> detail { get; set; }
        public HIXPrescriptionHeader()
        {
        }
    }
}
