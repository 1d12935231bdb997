/*
 * Defines database-mapped records for received prescription lines, their ingredients, and the
 * result stored when a dispensed prescription is sent. A detail carries an optional ingredient
 * list. The detail's Save inserts each detail, then stamps that detail's Id onto its ingredients
 * and inserts them in bulk. This way each ingredient row is written after the parent row whose Id
 * it holds. The detail and ingredient constructors assign a new Guid, which lets Save link
 * children before anything reaches the database. All writes use the current SSM.DatabaseManager
 * transaction.
 */
using ElvoNex.Pharmacy.Models;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ElvoNex.Pharmacy.Service.Models
{
    #region پیشنهاد جدید
    [SSM.DatabaseManager.EditTransaction("PISReceivedPrescriptionDetail", EditAction = SSM.DatabaseManager.EditAction.Update)]
    [SSM.DatabaseManager.SelectTransaction("PISReceivedPrescriptionDetail")]
    public class PISReceivedPrescriptionDetail
    {

        /// <summary>
        /// A fresh Id at construction means detail.Id is known before the row is inserted. Save
        /// relies on this when filling the ingredients' PrescriptionDetailId.
        /// </summary>
        public PISReceivedPrescriptionDetail()
        {
            Id = System.Guid.NewGuid();
        }

        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        [SSM.DatabaseManager.PrimaryKey()]
        public System.Guid Id { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        [SSM.DatabaseManager.ForeignKey("PISPrescription")]
        [SSM.DatabaseManager.KeyAttribute()]
        public Guid PrescriptionId { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string Term { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string ErxCode { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string FrequencyCode { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string RouteCode { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string ShapeCode { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string Description { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public double TotalNumber { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string PatientInstruction { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string SiteCode { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string SiteTerm { get; set; }
        /// <summary>
        /// This is not a mapped column. Save reads it and skips the ingredient insert when it is
        /// null.
        /// </summary>
        public List<PISReceivedPrescriptionDetailIngredients> Ingredients { get; set; }

        /// <summary>
        /// Navigation to the owning prescription. Save neither reads nor writes it.
        /// </summary>
        public PISReceivedPrescription PISReceivedPrescription { get; set; }

         /// <summary>
         /// Details are processed one at a time in list order, each followed by its own
         /// ingredients, all within the current transaction.
         /// </summary>
         public static void Save(List<PISReceivedPrescriptionDetail> details)
        {
            foreach (PISReceivedPrescriptionDetail detail in details)
            {
                // The parent row goes in first, so the ingredient rows that carry its Id are
                // inserted after it.
                SSM.DatabaseManager.Transactions.Current.Insert(detail);
                if (detail.Ingredients != null)
                {
                    // The Select lambda mutates the existing ingredient objects, and ToList forces
                    // it to run before the save, so detail.Ingredients also carries the link
                    // afterwards. Example: a detail with Id G and two ingredients sets
                    // PrescriptionDetailId to G on both, then inserts them with one InsertRange.
                    PISReceivedPrescriptionDetailIngredients.Save(detail.Ingredients.Select(x =>
                    {
                        x.PrescriptionDetailId = detail.Id;
                        return x;
                    }).ToList());
                }

            }
        }
    }
    [SSM.DatabaseManager.EditTransaction("PISReceivedPrescriptionDetailIngredients", EditAction = SSM.DatabaseManager.EditAction.Update)]
    [SSM.DatabaseManager.SelectTransaction("PISReceivedPrescriptionDetailIngredients")]
    public class PISReceivedPrescriptionDetailIngredients
    {
        /// <summary>
        /// Same pattern as the detail: the Id exists before the row is inserted.
        /// </summary>
        public PISReceivedPrescriptionDetailIngredients()
        {
            Id = System.Guid.NewGuid();
        }

        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        [SSM.DatabaseManager.PrimaryKey()]
        public System.Guid Id { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        [SSM.DatabaseManager.ForeignKey("PISPrescription")]
        [SSM.DatabaseManager.KeyAttribute()]
        public Guid PrescriptionDetailId { get; set; }
        
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string eRxCode { get; set; }

        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string Term { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public double Amount { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string AmountUnit { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public double AmountMax { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string AmountMaxUnit { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string RoleCode { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Update)]
        public string RoleTerm { get; set; }

        public PISReceivedPrescriptionDetail PISReceivedPrescriptionDetail { get; set; }

            /// <summary>
            /// Inserts the whole list in one call. When this is called directly rather than through
            /// the detail's Save, each item's PrescriptionDetailId must already be set.
            /// </summary>
            public static void Save(List<PISReceivedPrescriptionDetailIngredients> ingredient)
        {
            SSM.DatabaseManager.Transactions.Current.InsertRange(ingredient);
        }
    }

    /// <summary>
    /// Insert-only mapping to PISSenderPrescription. There is no constructor, so the caller assigns
    /// Id before inserting.
    /// </summary>
    [SSM.DatabaseManager.EditTransaction("PISSenderPrescription", EditAction = SSM.DatabaseManager.EditAction.Insert)]
    public class SendDispensedPrescriptionResult
    {
        [SSM.DatabaseManager.PrimaryKey]
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public Guid Id { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string MessageUId { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string CompositionUID { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string PatientUID { get; set; }

        #region LetterType
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string ErrorCategoryCritical { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string ErrorCategoryType { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string ErrorDescription { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string ErrorMessage { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string ErrorSolution { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert)]
        public string NormalizedErrorMessage { get; set; }
        #endregion

    }



    #endregion
}
