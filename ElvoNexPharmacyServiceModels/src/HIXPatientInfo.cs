using ElvoNex.Pharmacy.Models;

namespace ElvoNex.Pharmacy.Service.Models
{
    /// <summary>
    /// Patient section of the exchange record; attendant fields are filled even when hasAttendant
    /// is false.
    /// </summary>
    public class HIXPatientInfo
    {
        public Name fullName { get; set; }//patientInfoFullName(decrepted data)
        public Identifier patientId { get; set; }//patientInfoPatientId
        public Date birthDate { get; set; }//patientInfoBirthDate
        public string mobilePhoneNumber { get; set; }//patientInfoMobileNumber
        public Gender gender { get; set; }//patientInfoGenderGender
        public bool hasAttendant { get; set; }//always false
        public Name fullNameOfAttendant { get; set; }//no needed (depending on hasAttendant)
        public Identifier attendantId { get; set; }//no needed (depending on hasAttendant)
        public HIXPatientInfo()
        {
        }
    }
}
