/*
 * Replaces the locally stored drug coding table with the one served by the ElvoNex sync service,
 * fetched page by page starting at page 1. Each page is mapped into DrugCoding records and saved,
 * and the loop stops at the first page that yields no records.
 */
using ElvoNex.Pharmacy.Models;
using ElvoNex.Pharmacy.Service.Manager;
using System.Linq;

namespace ElvoNex.PIS.Manager
{
    class UpdateDrugCodingInformation : BaseManager
    {
        private static UpdateDrugCodingInformation _current;

        public static UpdateDrugCodingInformation Current
        {
            get
            {
                if (_current == null)
                    _current = new UpdateDrugCodingInformation();
                return _current;
            }
        }

        public void GetDrugCoding()
        {
            #region Drug
            int page = 1;
            while (true)
            {
                var returnObject = ElvoNexSyncService.GetDrugCoding(page);
                // ERXCode is left-padded with zeros to five characters, so 42 becomes 00042, while
                // codes of five or more characters stay as they are.
                var drugs = returnObject.DrugCodings.Select(d => new DrugCoding()
                {
                    Id = d.Id,
                    IRCCode = d.IRCCode,
                    GTINCode = d.GTINCode,
                    GenericCode = d.GenericCode,
                    ERXCode = d.ERXCode.PadLeft(5, '0'),
                    ATCCode = d.ATCCode,
                    EnName = d.EnName,
                    FaName = d.FaName,
                    GenericName = d.GenericName,
                    ProduceCompanyId = d.ProduceCompanyId,
                    Scope = d.Scope,
                }).ToList();

                if (drugs.Any())
                {
                    // Existing rows are deleted only after a first non-empty page has arrived, so
                    // an empty first page leaves the old table untouched.
                    if (page == 1)
                        DrugCoding.DeleteAll();

                    page++;
                    DrugCoding.Save(drugs);
                }
                else
                    break;
            }
            #endregion
        }
    }
}
