/*
 * Database-mapped Iran Insurance prescription record that is changed in place through
 * SSM.DatabaseManager. Every mapped column uses EditAction.Update, and Update sends the whole
 * object through Transactions.Current. Status, the error fields and the fraud messages are stored
 * on the same row as the identifiers.
 */
using SSM.DatabaseManager;
namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("IRI_Prescriptions", EditAction = EditAction.Update)]
    [SelectTransaction("IRI_Prescriptions")]
    public class IranInsurancePrescription
    {
        #region Properties

        [PrimaryKey]
        [Identity]
        [EditAction(EditAction.Update)]
        public long Id { get; set; }

        [EditAction(EditAction.Update)]
        public long ContractId { get; set; }

        [EditAction(EditAction.Update)]
        public long? PrescriptionNo { get; set; }

        [EditAction(EditAction.Update)]
        public string NationalCode { get; set; }

        [EditAction(EditAction.Update)]
        public string TransactionCode { get; set; }

        [EditAction(EditAction.Update)]
        public long ServiceId { get; set; }

        [EditAction(EditAction.Update)]
        public IranInsurancePrescriptionStatus Status { get; set; }

        [EditAction(EditAction.Update)]
        public string ErrorCode { get; set; }

        [EditAction(EditAction.Update)]
        public string ErrorMessage { get; set; }

        [EditAction(EditAction.Update)]
        public string FraudMessages { get; set; }

        /// <summary>
        /// Has no EditAction attribute, unlike the other properties, so it is not among the columns
        /// tagged for updates.
        /// </summary>
        public bool ConfirmWarnFraud { get; set; }

        [EditAction(EditAction.Update)]
        public string BillNumber { get; set; }
        
        [EditAction(EditAction.Update)]
        public string DamageFileNumber { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Relies on the ambient Transactions.Current, so a transaction must be active before
        /// calling.
        /// </summary>
        public void Update()
        {
            Transactions.Current.Update(this);
        }
        #endregion
    }
}
