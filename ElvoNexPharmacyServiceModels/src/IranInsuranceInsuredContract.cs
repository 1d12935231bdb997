/*
 * Database-mapped record of an insured person's contract details, tied to a prescription, written
 * and removed through the SSM.DatabaseManager ambient transaction. The class attributes name the
 * table used for edits and the one used for selects. Most properties carry EditAction.Return, and
 * the identity Id is marked as an output. Save and Delete act on the object directly through
 * Transactions.Current; neither opens or commits a transaction itself.
 */
using SSM.DatabaseManager;
using System;
namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("IRI_InsuredContracts", EditAction = EditAction.Return)]
    [SelectTransaction("IRI_InsuredContracs")]
    public class IranInsuranceInsuredContract
    {
        #region Properties
        /// <summary>
        /// Database-generated identity key; IsOutput marks it as a value read back from the store
        /// when the row is written.
        /// </summary>
        [PrimaryKey]
        [Identity]
        [EditAction(EditAction.Return, IsOutput = true)]
        public long Id { get; set; }

        [EditAction(EditAction.Return)]
        public long PrescriptionId { get; set; }

        [EditAction(EditAction.Return)]
        public string NationalCode { get; set; }

        [EditAction(EditAction.Return)]
        public string FirstName { get; set; }

        [EditAction(EditAction.Return)]
        public string LastName { get; set; }

        [EditAction(EditAction.Return)]
        public bool IsMale { get; set; }

        [EditAction(EditAction.Return)]
        public string FatherName { get; set; }

        [EditAction(EditAction.Return)]
        public DateTime? BirthDate { get; set; }

        [EditAction(EditAction.Return)]
        public string FamilyRelationType { get; set; }

        [EditAction(EditAction.Return)]
        public string Mobile { get; set; }

        [EditAction(EditAction.Return)]
        public string FirstInsuranceCompany { get; set; }

        [EditAction(EditAction.Return)]
        public float? FranchisePercent { get; set; }

        /// <summary>
        /// This and HealthContrctNumber carry EditAction.Select rather than the Return action used
        /// by the other columns, so they are mapped differently from the rest of the record.
        /// </summary>
        [EditAction(EditAction.Select)]
        public long InsuredPersonId { get; set; }

        [EditAction(EditAction.Select)]
        public string HealthContrctNumber { get; set; }

        [EditAction(EditAction.Return)]
        public string PolicyHolderName { get; set; }

        [EditAction(EditAction.Return)]
        public DateTime? ContractStartDate { get; set; }

        [EditAction(EditAction.Return)]
        public DateTime? ContractEndDate { get; set; }

        [EditAction(EditAction.Return)]
        public string ContractNumber { get; set; }

        [EditAction(EditAction.Return)]
        public string ObligationCode { get; set; }

        [EditAction(EditAction.Return)]
        public string ObligationName { get; set; }

        [EditAction(EditAction.Return)]
        public decimal? ObligationUsedAmount { get; set; }

        [EditAction(EditAction.Return)]
        public decimal? ObligationRemainedAmount { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Removes this row through the current ambient transaction, so a transaction must be
        /// active when it is called.
        /// </summary>
        public void Delete()
        {
            Transactions.Current.Delete(this);
        }

        /// <summary>
        /// Always issues an Insert, never an Update, so calling it on an already stored contract
        /// writes a second row.
        /// </summary>
        public void Save()
        {
            Transactions.Current.Insert(this);
        }

        #endregion
    }
}
