/*
 * Maps the InsuranceOrganization table, keyed by the integer Id, with a name and two update times.
 * Static helpers over Transactions.Current insert, update, read and clear it.
 */
using SSM.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ElvoNex.Pharmacy.Service.Models
{
    [SelectTransaction("InsuranceOrganization")]
    [EditTransaction("InsuranceOrganization", EditAction = EditAction.All)]
    public class InsuranceOrganizations
    {
        [IgnoreType]
        [PrimaryKey]
        [EditAction(EditAction.All)]
        public int Id { get; set; }
        [EditAction(EditAction.All)]
        public string Name { get; set; }
        [EditAction(EditAction.All)]
        public DateTime LastUpdate { get; set; }
        [EditAction(EditAction.All)]
        public DateTime LastUpdateApplied { get; set; }

        /// <summary>
        /// Inserts the list in one InsertRange call. An empty list does nothing, and a null list
        /// throws on Count.
        /// </summary>
        public static void Save(List<InsuranceOrganizations> orgList)
        {
            if (orgList.Count > 0)
            {
                Transactions.Current.InsertRange(orgList);
            }

        }

        public void Update()
        {
            Transactions.Current.Update(this);
        }

        public static void UpdateAll(List<InsuranceOrganizations> orgList)
        {
            Transactions.Current.UpdateRange(orgList);
        }

        /// <summary>
        /// Removes every row with TRUNCATE TABLE. Calling Delete and then Save replaces the whole
        /// table's contents.
        /// </summary>
        public static void Delete()
        {
            Transactions.Current.Query("TRUNCATE TABLE InsuranceOrganization", System.Data.CommandType.Text);
        }

        public static List<InsuranceOrganizations> Get()
        {
            var trans = new SelectTransaction<InsuranceOrganizations>();
            trans.Fetch();
            return trans.Entities.ToList();
        }

        /// <summary>
        /// Filters on Id equal to orgCode. First throws when no row matches, so a missing code
        /// surfaces as an exception rather than null.
        /// </summary>
        public static InsuranceOrganizations GetByCode(int orgCode)
        {
            var trans = new SelectTransaction<InsuranceOrganizations>();
            trans.AddFilter(x => x.Id, orgCode);
            trans.Fetch();
            return trans.Entities.First();
        }
    }
}
