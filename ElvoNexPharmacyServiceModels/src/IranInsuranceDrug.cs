/*
 * Maps the IRI_Drugs table, keyed by the string Code, with static helpers that insert, read back
 * and update drug rows through Transactions.Current.
 */
using SSM.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Pharmacy.Service.Models
{
    [SelectTransaction("IRI_Drugs")]
    [EditTransaction("IRI_Drugs", EditAction = EditAction.All)]
    public class IranInsuranceDrug
    {
        [PrimaryKey]
        [EditAction(EditAction.All)]
        public string Code { get; set; }
        [EditAction(EditAction.All)]
        public string Name { get; set; }
        [EditAction(EditAction.All)]
        public string Description { get; set; }
        [EditAction(EditAction.All)]
        public DateTime InsertDate { get; set; }
        [EditAction(EditAction.All)]
        [DefaultValue(false)]
        public bool IsActive { get; set; }
        /// <summary>
        /// Save and Update both do nothing for a null or empty list, so callers can pass a list
        /// without checking it first.
        /// </summary>
        public static void Save(List<IranInsuranceDrug> drugs)
        {
            if (drugs != null && drugs.Count > 0)
            {
                Transactions.Current.InsertRange(drugs);
            }

        }

        /// <summary>
        /// Fetches every row with no filter and returns them as a new list.
        /// </summary>
        public static List<IranInsuranceDrug> Get()
        {
            var trans = new SelectTransaction<IranInsuranceDrug>();
            trans.Fetch();
            return trans.Entities.ToList();
        }

        public static void Update(List<IranInsuranceDrug> drugs)
        {
            if (drugs != null && drugs.Count > 0)
            {
                Transactions.Current.UpdateRange(drugs);
            }
        }
    }
}
