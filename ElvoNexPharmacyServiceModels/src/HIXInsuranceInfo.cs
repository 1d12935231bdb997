using ElvoNex.Pharmacy.Service.Models;

namespace ElvoNex.Pharmacy.Models
{
    /// <summary>
    /// Insurance section of the exchange record, filled by HIXModelGenerator.
    /// </summary>
    public class HIXInsuranceInfo
    {
        public Identifier insuranceNumber { get; set; }
        public Date insuranceBookletExpirationDate { get; set; }
        public int insuranceBookletPageNumber { get; set; }
        public int insuranceOrganizationCode { get; set; }
        public bool haveSupplementaryInsurance { get; set; }
    }

    /// <summary>
    /// Patient gender; the header column stores its number.
    /// </summary>
    public enum Gender
    {
    }
}
