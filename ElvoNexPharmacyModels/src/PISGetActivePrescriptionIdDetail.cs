/*
 * Stores the detail rows, each an HID and an InsuranceCode, of an active prescription request; the
 * type is create-only, and Insert writes a whole list in one InsertRange call.
 */
using System;
using System.Collections.Generic;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("PISGetActivePrescriptionIdDetail", EditAction = EditAction.Create)]
    [SelectTransaction("PISGetActivePrescriptionIdDetail")]
    public class PISGetActivePrescriptionIdDetail
    {
        public PISGetActivePrescriptionId ActivePrescription;

        [EditAction(EditAction.Create)]
        [PrimaryKey]
        public decimal Id { get; set; }

        /// <summary>
        /// Named as foreign key of the ActivePrescription field, it holds the parent request's Guid
        /// Id.
        /// </summary>
        [EditAction(EditAction.Create)]
        [ForeignKey("ActivePrescription")]
        public Guid ActivePrescriptionId { get; set; }

        [EditAction(EditAction.Create)]
        public string HID { get; set; }
        
        [EditAction(EditAction.Create)]
        public string InsuranceCode { get; set; }

        public static void Insert(List<PISGetActivePrescriptionIdDetail> details)
        {
            Transactions.Current.InsertRange<PISGetActivePrescriptionIdDetail>(details); 
        }
    }
}
