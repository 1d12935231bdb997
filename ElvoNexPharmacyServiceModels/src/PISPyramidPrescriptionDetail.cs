/*
 * Line item of a prescription, filled from the detail result set that
 * PISPyramidPrescription.GetPrescription reads. PrescriptionId ties each row to its header, and
 * quantity, costs, frequency, route and shape come as separate term and code values.
 */
namespace ElvoNex.Pharmacy.Service.Models
{
    public class PISPyramidPrescriptionDetail
    {
        #region Properties
        public decimal PrescriptionId { get; set; }
        public decimal Id { get; set; }
        public string Code { get; set; }
        public string IRC { get; set; }
        public string ERX { get; set; }
        public string Name { get; set; }
        public string FaName { get; set; }
        public string Generic { get; set; }
        public decimal ParentId { get; set; }
        /// <summary>
        /// Held as a double, while cost fields are decimal.
        /// </summary>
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
        #endregion
    }
}
