/*
 * Holds drug price rows per insurance organization in the DrugPrices table: codes, generic name,
 * price, patient share, dosage, condition and form. Six properties carry PrimaryKey (Id, DrugCode,
 * NationalCode, BrandCode, OrgCode and InsuranceOrgCode), so a row is matched on all of them
 * together. Save inserts a list in bulk and DeleteOneOrgDrugPrices removes by organization.
 */
using System.Collections.Generic;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("DrugPrices", EditAction = SSM.DatabaseManager.EditAction.InsertUpdate)]
    [SelectTransaction("DrugPrices")]
    public class DrugPrices
    {
        /// <summary>
        /// IsOutput marks Id to be read back from the edit.
        /// </summary>
        [PrimaryKey]
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate,IsOutput = true)]
        public int Id { get; set; }

        [PrimaryKey]
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string DrugCode { get; set; }

        [PrimaryKey]
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string NationalCode { get; set; }

        [PrimaryKey]
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string BrandCode { get; set; }

        [PrimaryKey]
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string OrgCode { get; set; }

        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string GenericName { get; set; }

        /// <summary>
        /// Price is decimal while PatientPercent is double, so the two are not the same numeric
        /// type when combined.
        /// </summary>
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public decimal Price { get; set; }

        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public double PatientPercent { get; set; }

        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string Dosage { get; set; }

        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string Condition { get; set; }

        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public string Form { get; set; }

        [PrimaryKey]
        [EditAction(SSM.DatabaseManager.EditAction.InsertUpdate)]
        public int InsuranceOrgCode { get; set; }

        /// <summary>
        /// A null list is skipped; otherwise one InsertRange call on the current transaction.
        /// </summary>
        public static void Save(List<DrugPrices> drugs)
        {
            if (drugs != null)
                Transactions.Current.InsertRange(drugs);
        }

        /// <summary>
        /// The int argument goes to InsuranceOrgCode, not the string OrgCode field.
        /// </summary>
        public static void DeleteOneOrgDrugPrices(int orgCode)
        {
            // Only InsuranceOrgCode is set; the other key fields stay at their defaults (Id 0, the
            // code strings null), so which rows go depends on how Delete treats those defaults.
            Transactions.Current.Delete(new DrugPrices()
            {
                InsuranceOrgCode = orgCode
            });
        }
    }
}
