/*
 * Stores free-text descriptions per insurance organization in DrugPriceDescription, read by
 * organization code and written in bulk. Get returns null, not an empty list, when the
 * organization has no rows, so callers must test for null.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("DrugPriceDescription", EditAction = SSM.DatabaseManager.EditAction.InsertUpdate)]
    [SelectTransaction("DrugPriceDescription")]
    public class DrugPriceDescriptions
    {
        /// <summary>
        /// Marked as both key and identity.
        /// </summary>
        [PrimaryKey]
        [Identity]
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public int Id { get; set; }

        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public int InsuranceOrgCode { get; set; }

        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string Description { get; set; }

        public static List<DrugPriceDescriptions> Get(int insuranceOrgCode)
        {
            var transaction = new SelectTransaction<DrugPriceDescriptions>().AddFilter(c => c.InsuranceOrgCode, insuranceOrgCode);
            transaction.Fetch();
            // A fetch with zero rows ends here and returns null.
            if (transaction.RowCount <= 0) return null;
            return transaction.Entities.ToList();
        }

        public static void Save(List<DrugPriceDescriptions> orgDesc)
        {
            // A null list is skipped, so nothing is inserted.
            if(orgDesc != null)
                Transactions.Current.InsertRange(orgDesc);
        }

        public static void Delete()
        {
            // TRUNCATE clears the whole table for every organization, unlike a filtered delete.
            Transactions.Current.Query("TRUNCATE TABLE DrugPriceDescription",CommandType.Text);
            
        }
    }
}
