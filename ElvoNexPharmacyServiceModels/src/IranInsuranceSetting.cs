/*
 * Plain holder for a user name, password and economic code, without persistence attributes or
 * logic.
 */
namespace ElvoNex.Pharmacy.Service.Models
{
    public class IranInsuranceSetting
    {
        #region Properties
        public string UserName { get; set; }
        public string Password { get; set; }
        public string EconomicCode { get; set; }
        #endregion
    }
}
