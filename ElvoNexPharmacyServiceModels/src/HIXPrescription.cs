/*
 * Maps a row of the HIX_Prescriptions table holding a prescription's status, insert time and
 * result time, linked to a HIXResult and its Payload. Update writes the row, then the result, then
 * the payload inside one TransactionScope, so Result and Result.Payload must be set first. If any
 * write throws, Complete is skipped and the scope ends without committing.
 */
using SSM.DatabaseManager;
using System;
using System.Linq;
using System.Transactions;

namespace ElvoNex.Pharmacy.Service.Models
{
    [SelectTransaction("HIX_Prescriptions")]
    [EditTransaction("HIX_Prescriptions", EditAction = EditAction.All)]
    public class HIXPrescription
    {
        [IgnoreType]
        [PrimaryKey]
        [Identity]
        [EditAction(EditAction.All)]
        public long ItemId { get; set; }
        [IgnoreType]
        public long PrescriptionId { get; set; }
        public DateTime InsertDate { get; set; }
        [EditAction(EditAction.All)]
        public PrescriptionStatus Status { get; set; }
        [EditAction(EditAction.All)]
        public DateTime ResultDate { get; set; }

        public HIXResult Result { get; set; }

        public void Update()
        {
            using (var tran = new TransactionScope())
            {
                Transactions.Current.Update(this);
                Transactions.Current.Update(Result);
                Transactions.Current.Update(Result.Payload);
                tran.Complete();
            }
        }

    }
}
