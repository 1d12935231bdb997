/*
 * Maps drug codes to one another: each DrugCoding row keys an IRCCode to its GTIN, generic, ATC
 * and ERX codes, names, producer and scope. The class attributes bind it to DrugCodeMapping, with
 * edits limited to Insert and Delete. Rows are written only in bulk through Save and cleared only
 * through DeleteAll, both on Transactions.Current.
 */
using System.Collections.Generic;
using System.Linq;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("DrugCodeMapping", EditAction = SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
    [SelectTransaction("DrugCodeMapping")]
    public class DrugCoding
    {
        [IgnoreType]
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public int Id { get; set; }

        /// <summary>
        /// IRCCode is the only field marked as the key, so Id does not identify a row here.
        /// </summary>
        [PrimaryKey]
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string IRCCode { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string GTINCode { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string GenericCode { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string ATCCode { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string ERXCode { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string GenericName { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string EnName { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string FaName { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string ProduceCompanyId { get; set; }
        [EditAction(SSM.DatabaseManager.EditAction.All)]
        public string Scope { get; set; }

        /// <summary>
        /// Hands the whole list to one InsertRange call on the current transaction, with no null
        /// check here.
        /// </summary>
        public static void Save(List<DrugCoding> drugs)
        {
            Transactions.Current.InsertRange(drugs);
        }

        /// <summary>
        /// Removes every DrugCoding row, not a filtered subset.
        /// </summary>
        public static void DeleteAll()
        {
            Transactions.Current.DeleteAll<DrugCoding>();
        }
    }
}
