/*
 * Shapes the pharmacy section of the message: the pharmacy code, the founder and dispenser
 * identifiers, and a nested technical director record. That record's deputy identifier goes with
 * the hasDeputy flag, which generateModel sets to false.
 */
using ElvoNex.Pharmacy.Models;
namespace ElvoNex.Pharmacy.Service.Models
{
    public class HIXPharmacyInfo
    {
        public Identifier pharmacyCode { get; set; }
        public TechnicalDirectorInfo technicalDirectorInfo { get; set; }
        public Identifier pharmacistFounderInfo { get; set; }
        public Identifier dispenserInfo { get; set; }
        public HIXPharmacyInfo()
        {
        }
    }

    public class TechnicalDirectorInfo
    {
        public Identifier tMedicalCouncilCode { get; set; }
        public bool hasDeputy { get; set; }//always false
        public Identifier deputy { get; set; }//no needed (depending on hasDeputy )
        public TechnicalDirectorInfo()
        {
        }
    }
}
