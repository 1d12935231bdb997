/*
 * Reads one prescription and its line items into plain classes that have no mapping attributes.
 * GetPrescription calls the PISGetPyramidPrescription stored procedure with a single
 * @PrescriptionId parameter. It maps the first result set to PISPyramidPrescription and the second
 * to PISPyramidPrescriptionDetail, then attaches the detail list to the header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace ElvoNex.Pharmacy.Models
{
    public class PISPyramidPrescription
    {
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
        /// GetPrescription sets this from the procedure's second result set.
        /// </summary>
        public List<PISPyramidPrescriptionDetail> PrescriptionDetails { get; set; }


        public static PISPyramidPrescription GetPrescription(decimal prescriptionId)
        {
            var parms = new List<SqlParameter>();
            parms.Add(new SqlParameter("@PrescriptionId", prescriptionId));
            var r = SSM.DatabaseManager.Transactions.Current.Fetch<PISPyramidPrescription, PISPyramidPrescriptionDetail>("PISGetPyramidPrescription", CommandType.StoredProcedure, parms.ToArray());
            // First throws if the procedure returns no header row; if it returns several, only the
            // first is kept.
            var p = r.Result1.First();
            // Every detail row is attached to that header without its PrescriptionId being checked
            // against it.
            p.PrescriptionDetails = r.Result2.ToList();

            return p;
        }
    }

    /// <summary>
    /// One line item of the prescription: drug codes (IRC, ERX), names, quantity, the cost split
    /// between patient and insurer, and the frequency, route and shape, each as term and code.
    /// </summary>
    public class PISPyramidPrescriptionDetail
    {
        public decimal PrescriptionId { get; set; }

        public decimal Id { get; set; }

        public string Code { get; set; }

        public string IRC { get; set; }

        public string ERX { get; set; }

        public string Name { get; set; }

        public string FaName { get; set; }

        public string Generic { get; set; }

        /// <summary>
        /// As a non-nullable decimal, ParentId cannot hold null.
        /// </summary>
        public decimal ParentId { get; set; }

        public double TotalNumber { get; set; }

        public decimal PatientCost { get; set; }

        public decimal InsuranceCost { get; set; }

        public string FrequencyTerm { get; set; }

        public string FrequencyCode { get; set; }

        public string RouteTerm { get; set; }

        public string RouteCode { get; set; }

        public string ShapeTerm { get; set; }

        public string ShapeCode { get; set; }

        public string RowNumber { get; set; }

        public string Description { get; set; }
    }

}
