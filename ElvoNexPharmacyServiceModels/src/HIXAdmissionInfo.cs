/*
 * Data shapes for admission and shared value types. HIXAdmissionInfo nests HealthCenterInfo, which
 * nests DoctorInfo; Date, Identifier, Text, Quantity, Amount and Name are reused by the other
 * prescription shapes.
 */
using ElvoNex.Pharmacy.Models.Enum;

namespace ElvoNex.Pharmacy.Service.Models
{
    public class HIXAdmissionInfo
    {
        public Date admissionDate { get; set; }
        public int admissionType { get; set; }
        public HealthCenterInfo healthCenterInfo { get; set; }
    }

    public class HealthCenterInfo {
        public Identifier healthCenterId { get; set; }
        public int organizationType { get; set; }
        public DoctorInfo attendingDoctorInfo { get; set; }
    }

    public class DoctorInfo {
        public Identifier medicalCouncilCode { get; set; }
        public int speciality { get; set; }
    }
    public class Date
    {
        /// <summary>
        /// The date is kept as a string, with its calendar given separately by dateCalendarType.
        /// </summary>
        public string dateContent { get; set; }
        public CalendarType dateCalendarType { get; set; }
    }

    public class Identifier
    {
        public string content { get; set; }
        public string schemaAgency { get; set; }
    }

    public class Text
    {
        /// <summary>
        /// Text and Name have the same shape, content plus a Language code.
        /// </summary>
        public string content { get; set; }
        public Language languageCode { get; set; }
    }

    public class Quantity
    {
        /// <summary>
        /// float holds about seven significant digits; 16777217 stored here becomes 16777216.
        /// </summary>
        public float content { get; set; }
        public UnitCode unitCode { get; set; }
    }

    public class Amount
    {
        /// <summary>
        /// Amounts are float too, so large money values lose precision in the same way.
        /// </summary>
        public float content { get; set; }
        public Currency currencyCode { get; set; }
    }

    public class Name
    {
        public string content { get; set; }
        public Language languageCode { get; set; }
    }
}
