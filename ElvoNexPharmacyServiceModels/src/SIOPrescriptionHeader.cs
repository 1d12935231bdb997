/*
 * Holds a prescription header read through the SSM select named sp_SIOGetPrescriptionByID. It is
 * keyed by PrescriptionId, keeps its dates as strings and has a list for detail lines. Many values
 * sit beside a bool flag named after them with a Specified suffix, and the class itself sets none
 * of these flags.
 */
using System.Collections.Generic;

namespace ElvoNex.Pharmacy.Service.Models
{
    #region Edited by genericPrescription.wsdl by visual studio
    [SSM.DatabaseManager.SelectTransaction("sp_SIOGetPrescriptionByID")]
    public class SIOPrescriptionHeader
    {
        /// <summary>
        /// PrescriptionId is both the primary key and an identity, and it also carries IgnoreType.
        /// </summary>
        [SSM.DatabaseManager.IgnoreType]
        [SSM.DatabaseManager.PrimaryKey]
        [SSM.DatabaseManager.IdentityAttribute]
        public long PrescriptionId { get; set; }
        /// <summary>
        /// Dates are plain strings that this class never parses, so their format is whatever the
        /// source supplies.
        /// </summary>
        public string VisitDate { get; set; }
        /// <summary>
        /// Each Specified flag is independent of its value. Nothing here sets or checks a flag when
        /// the paired value is assigned.
        /// </summary>
        public bool VisitDateSpecified { get; set; }
        public string ServiceDate { get; set; }
        public bool ServiceDateSpecified { get; set; }
        public string MemberNN { get; set; }
        public int PaperNumber { get; set; }
        public string RequestedByPhyscianCode { get; set; }
        public string ServicedByPhyscianCode { get; set; }
        public double TotalAmount { get; set; }
        public double PayedAmount { get; set; }
        public double InsuranceAmount { get; set; }
        public string FamilyDoctorDate { get; set; }
        public bool FamilyDoctorDateSpecified { get; set; }
        public bool FamilyDoctorCodeSpecified { get; set; }
        public string FamilyDoctorCode { get; set; }
        public string RecieptCycleYearAndMonth { get; set; }
        public bool PaperNumberSpecified { get; set; }
        public bool PayedAmountSpecified { get; set; }
        public bool RecieptCycleYearAndMonthSpecified { get; set; }
        public bool RequestedByPhyscianCodeSpecified { get; set; }
        public bool ServicedByPhyscianCodeSpecified { get; set; }
        public bool TotalAmountSpecified { get; set; }
        public bool InsuranceAmountSpecified { get; set; }
        /// <summary>
        /// The child list holds the prescription's lines and is not populated by the select shown.
        /// </summary>
        public List<Models.SIOPrescriptionDetail> detail { get; set; }

    }
    #endregion
}
