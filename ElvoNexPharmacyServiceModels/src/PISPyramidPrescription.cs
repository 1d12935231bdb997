/*
 * Read-only model of a prescription with its line items, loaded in one call to a stored procedure.
 * GetPrescription sends the id as a parameter and reads two result sets: the first gives the
 * header, the second the details. No edit attributes are present, so the class is not written back
 * through this code. Shaping the two sets into one object depends on the procedure returning the
 * header set first and the detail set second, in that order.
 */
using System;
using SSM.DatabaseManager;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
namespace ElvoNex.Pharmacy.Service.Models
{
    public class PISPyramidPrescription
    {
        #region Properties
        public string HID { get; set; }
        public decimal PrescriptionId { get; set; }
        public string NationalCode { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string FullName { get; set; }
        public int BirthYear { get; set; }
        public string InsuredNumber { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public DateTime AdmissionDateTime { get; set; }
        public DateTime DispenseDate { get; set; }
        public decimal TechnicalCost { get; set; }
        public decimal TotalCost { get; set; }
        public decimal PatientCost { get; set; }
        public string PrescriberCode { get; set; }
        public string PrescriberName { get; set; }
        public string PrescriberLastName { get; set; }
        public string InsuranceTerm { get; set; }
        public string PrescribingPhysiciansFirstName { get; set; }
        public string PrescribingPhysiciansLastName { get; set; }
        public string PrescribingPhysiciansId { get; set; }
        public string PharmacyTechniciansFirstName { get; set; }
        public string PharmacyTechniciansLastName { get; set; }
        public string PharmacyTechniciansNationalCode { get; set; }
        public string InsuranceBoxCode { get; set; }
        public string InsuranceCode { get; set; }
        public string CompositionUID { get; set; }
        public string PatientUID { get; set; }

        /// <summary>
        /// Filled by GetPrescription from the second result set; stays null on instances created
        /// any other way.
        /// </summary>
        public List<PISPyramidPrescriptionDetail> PrescriptionDetails { get; set; }
        #endregion

        #region Methods
        public static PISPyramidPrescription GetPrescription(decimal prescriptionId)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@PrescriptionId", prescriptionId));
            var prescription =
                Transactions.Current.Fetch<PISPyramidPrescription, PISPyramidPrescriptionDetail>("PISGetPyramidPrescription", System.Data.CommandType.StoredProcedure, param.ToArray());
            var result = prescription.Result1.First();
            result.PrescriptionDetails = prescription.Result2.ToList();
            return result;
        }
        #endregion
    }
}
