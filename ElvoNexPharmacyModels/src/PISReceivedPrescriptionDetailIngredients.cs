/*
 * Maps one ingredient of a received prescription detail to its table and inserts a whole list of
 * them in one call. Each instance gets a new Id when it is constructed. PrescriptionDetailId links
 * the row to its parent detail, and PISReceivedPrescriptionDetail.Save fills it in before calling
 * Save here.
 */
using SSM.DatabaseManager;
using System;
using System.Collections.Generic;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("PISReceivedPrescriptionDetailIngredients", EditAction = EditAction.INSERT)]
    [SelectTransaction("PISReceivedPrescriptionDetailIngredients")]
    public class PISReceivedPrescriptionDetailIngredients
    {
        public PISReceivedPrescriptionDetailIngredients()
        {
            Id = Guid.NewGuid();
        }

        [EditAction(EditAction.INSERT)]
        [PrimaryKey]
        public Guid Id { get; set; }

        /// <summary>
        /// This must hold the parent detail's Id before Save runs, because Save does not set it.
        /// </summary>
        [EditAction(EditAction.INSERT)]
        [Key]
        [ForeignKey("PISPrescription")]
        public Guid PrescriptionDetailId { get; set; }
        [EditAction(EditAction.INSERT)]
        public String eRxCode { get; set; }
        [EditAction(EditAction.INSERT)]
        public String Term { get; set; }
        [EditAction(EditAction.INSERT)]
        public Double Amount { get; set; }
        [EditAction(EditAction.INSERT)]
        public String AmountUnit { get; set; }
        [EditAction(EditAction.INSERT)]
        public Double AmountMax { get; set; }
        [EditAction(EditAction.INSERT)]
        public String AmountMaxUnit { get; set; }
        [EditAction(EditAction.INSERT)]
        public String RoleCode { get; set; }
        [EditAction(EditAction.INSERT)]
        public String RoleTerm { get; set; }

        public PISReceivedPrescriptionDetail PISReceivedPrescriptionDetail { get; set; }

        /// <summary>
        /// The list goes to InsertRange unchanged, with no per-item checks, so callers must set
        /// every PrescriptionDetailId first.
        /// </summary>
        public static void Save(List<PISReceivedPrescriptionDetailIngredients> ingredient)
        {
            SSM.DatabaseManager.Transactions.Current.InsertRange(ingredient);
        }
    }
}
