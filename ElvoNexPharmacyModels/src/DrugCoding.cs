/*
 * Maps one drug's codes and names to the DrugCodeMapping transaction, keyed by IRCCode, with two
 * static helpers that act on the whole set: Save inserts a list in one InsertRange call and
 * DeleteAll clears every DrugCoding row.
 */
using System.Collections.Generic;
using System.Linq;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("DrugCodeMapping", EditAction = EditAction.Create | EditAction.Update)]
    [SelectTransaction("DrugCodeMapping")]
    public class DrugCoding
    {
        [IgnoreType]
        [EditAction(EditAction.All)]
        public int Id { get; set; }

        /// <summary>
        /// IRCCode, not Id, is the member marked as primary key.
        /// </summary>
        [PrimaryKey]
        [EditAction(EditAction.All)]
        public string IRCCode { get; set; }

        [EditAction(EditAction.All)]
        public string GTINCode { get; set; }

        [EditAction(EditAction.All)]
        public string GenericCode { get; set; }

        [EditAction(EditAction.All)]
        public string ATCCode { get; set; }

        [EditAction(EditAction.All)]
        public string ERXCode { get; set; }

        [EditAction(EditAction.All)]
        public string GenericName { get; set; }

        [EditAction(EditAction.All)]
        public string EnName { get; set; }

        [EditAction(EditAction.All)]
        public string FaName { get; set; }

        [EditAction(EditAction.All)]
        public string ProduceCompanyId { get; set; }

        [EditAction(EditAction.All)]
        public string Scope { get; set; }


        /// <summary>
        /// Only inserts; rows whose IRCCode already exists are not updated here.
        /// </summary>
        public static void Save(List<DrugCoding> drugs)
        {
            Transactions.Current.InsertRange<DrugCoding>(drugs);
        }

        /// <summary>
        /// Takes no filter, so it removes all DrugCoding rows in one call.
        /// </summary>
        public static void DeleteAll()
        {
            Transactions.Current.DeleteAll<DrugCoding>();
        }

    }
}
