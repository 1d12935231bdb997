/*
 * Holds the three sender fields (provider name, software version and user) that generateModel
 * fills with fixed text.
 */
namespace ElvoNex.Pharmacy.Service.Models
{
    public class HIXOriginVo
    {
        public string providerName { get; set; }
        public string providerSoftwareVersion { get; set; }
        public string providerSoftwareUser { get; set; }
        public HIXOriginVo()
        {
        }
    }
}
