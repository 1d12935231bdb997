/*
 * Maps a received prescription detail line to its table for insertion and selection, and saves a
 * batch of detail lines along with their ingredients. Save inserts each detail through
 * Transactions.Current, then stamps that detail's Id onto its ingredients and passes them to the
 * ingredient class's Save. Each parent row is therefore queued before its child rows, and all
 * writes go through whichever transaction is current at the call.
 */
using SSM.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("PISReceivedPrescriptionDetail", EditAction = EditAction.INSERT)]
    [SelectTransaction("PISReceivedPrescriptionDetail")]
    public class PISReceivedPrescriptionDetail
    {
        public PISReceivedPrescriptionDetail()
        {
            // The key is created at construction, so Save can copy it onto the ingredients without
            // reading anything back from the database.
            Id = Guid.NewGuid();
        }

        [EditAction(EditAction.INSERT)]
        [PrimaryKey]
        public Guid Id { get; set; }

        [EditAction(EditAction.INSERT)]
        [Key]
        [ForeignKey("PISPrescription")]
        public Guid PrescriptionId { get; set; }
        [EditAction(EditAction.INSERT)]
        public String Term { get; set; }
        [EditAction(EditAction.INSERT)]
        public String ErxCode { get; set; }
        [EditAction(EditAction.INSERT)]
        public String FrequencyCode { get; set; }
        [EditAction(EditAction.INSERT)]
        public String RouteCode { get; set; }
        [EditAction(EditAction.INSERT)]
        public String ShapeCode { get; set; }
        [EditAction(EditAction.INSERT)]
        public String Description { get; set; }
        [EditAction(EditAction.INSERT)]
        public Double TotalNumber { get; set; }
        [EditAction(EditAction.INSERT)]
        public String PatientInstruction { get; set; }

        [EditAction(EditAction.INSERT)]
        public String SiteCode { get; set; }

        [EditAction(EditAction.INSERT)]
        public String SiteTerm { get; set; }

        public List<PISReceivedPrescriptionDetailIngredients> Ingredients { get; set; }

        public PISReceivedPrescription PISReceivedPrescription { get; set; }


        /// <summary>
        /// Passing a null list throws in the foreach, while an empty list inserts nothing.
        /// </summary>
        public static void Save(List<PISReceivedPrescriptionDetail> details)
        {
            foreach (var detail in details)
            {
                SSM.DatabaseManager.Transactions.Current.Insert(detail);
                // A detail whose Ingredients is null is skipped, but an empty list is still passed
                // on to the ingredient Save.
                if (detail.Ingredients != null)
                    PISReceivedPrescriptionDetailIngredients.Save(detail.Ingredients.Select(x => { x.PrescriptionDetailId = detail.Id; return x;}).ToList());
            }
        }
    }
}
