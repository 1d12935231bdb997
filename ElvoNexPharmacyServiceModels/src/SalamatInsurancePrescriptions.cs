/*
 * Maps a row of HIO_Prescriptions that records a prescription's send status, insert and send
 * dates, error code and message, and a result id. Id is a database identity marked as output, so
 * an insert hands the generated key back into the object. Update later writes the whole object
 * through the current SSM.DatabaseManager transaction, locating the row by that key.
 */
using System;

namespace ElvoNex.Pharmacy.Service.Models
{
    [SSM.DatabaseManager.EditTransaction("HIO_Prescriptions", EditAction = SSM.DatabaseManager.EditAction.Insert)]
    [SSM.DatabaseManager.SelectTransaction("HIO_Prescriptions")]
    public class SalamatInsurancePrescriptions
    {
        /// <summary>
        /// The key returned on insert is what Update needs to locate the row, so keep the same
        /// instance or one fetched from the table.
        /// </summary>
        [SSM.DatabaseManager.PrimaryKey]
        [SSM.DatabaseManager.IdentityAttribute]
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete, IsOutput = true)]
        public long Id { get; set; }

        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
        public long PrescriptionId { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
        public PrescriptionStatus SendStatus { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
        public System.DateTime InsertDate { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
        public System.DateTime SendDate { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
        public string ErrorCode { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
        public string ErrorMessage { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]
        public long ResultId { get; set; }

        /// <summary>
        /// Writes this instance's current values back to its row within the current transaction.
        /// </summary>
        public void Update()
        {
            SSM.DatabaseManager.Transactions.Current.Update(this);
        }

    }
}
