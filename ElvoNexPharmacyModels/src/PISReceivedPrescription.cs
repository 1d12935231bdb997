/*
 * Represents a received prescription with its patient, insurer and prescriber data, a list of line
 * items and a processing Status. Save writes the header and every detail under one
 * TransactionScope, so both succeed or neither does. UpdateStatus writes only the header, and
 * GetAllNotReceived fetches pending rows. Only Update is allowed for this type, so the header row
 * is written by Update and never inserted here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SSM.DatabaseManager;
using System.Transactions;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("PISReceivedPrescription", EditAction = EditAction.Update)]
    [SelectTransaction("PISReceivedPrescription")]
    public class PISReceivedPrescription
    {
        /// <summary>
        /// NotApplied is 0, so a new instance starts in the state GetAllNotReceived looks for.
        /// </summary>
        public enum ReceivedPrescriptionStatus
        {
            NotApplied =0,
            Received =1,
            DataInvalid =2,
            Error =3
        }

        /// <summary>
        /// Every new instance gets a fresh Guid Id, which Save also copies into each detail's
        /// PrescriptionId.
        /// </summary>
        public PISReceivedPrescription()
        {
            Id = Guid.NewGuid();
        }

        [PrimaryKey]
        [EditAction(EditAction.Update)]
        public Guid Id { get; set; }

        [EditAction(EditAction.Update)]
        public string HID { get; set; }

        [EditAction(EditAction.Update)]
        public ReceivedPrescriptionStatus Status { get; set; }

        [EditAction(EditAction.Update)]
        public DateTime AdmissionDate { get; set; }

        [EditAction(EditAction.Update)]
        public string AdmissionTypeCode { get; set; }

        [EditAction(EditAction.Update)]
        public string InsurerCode { get; set; }

        [EditAction(EditAction.Update)]
        public string InsurerName { get; set; }

        [EditAction(EditAction.Update)]
        public string InsuranceBoxCode { get; set; }

        [EditAction(EditAction.Update)]
        public string InsuranceBoxName { get; set; }

        [EditAction(EditAction.Update)]
        public DateTime InsuranceExpirationDate { get; set; }

        [EditAction(EditAction.Update)]
        public string InsuredNumber { get; set; }

        [EditAction(EditAction.Update)]
        public string NationalCode { get; set; }

        [EditAction(EditAction.Update)]
        public string NationalityCode { get; set; }

        [EditAction(EditAction.Update)]
        public string FirstName { get; set; }

        [EditAction(EditAction.Update)]
        public string LastName { get; set; }

        [EditAction(EditAction.Update)]
        public string FatherName { get; set; }

        [EditAction(EditAction.Update)]
        public DateTime BirthDate { get; set; }

        [EditAction(EditAction.Update)]
        public string MobileNumber { get; set; }

        [EditAction(EditAction.Update)]
        public string HomeTel { get; set; }

        [EditAction(EditAction.Update)]
        public string IDCardNumber { get; set; }

        [EditAction(EditAction.Update)]
        public Int16 GenderCode { get; set; }

        [EditAction(EditAction.Update)]
        public DateTime IssueDate { get; set; }

        [EditAction(EditAction.Update)]
        public DateTime PrescriptionExpiryDate { get; set; }

        [EditAction(EditAction.Update)]
        public string MedicalID { get; set; }

        [EditAction(EditAction.Update)]
        public string MedicalFirstName { get; set; }

        [EditAction(EditAction.Update)]
        public string MedicalLastName { get; set; }

        [EditAction(EditAction.Update)]
        public string MedicalRecordNumber { get; set; }

        [EditAction(EditAction.Update)]
        public int Repeats { get; set; }

        [EditAction(EditAction.Update)]
        public string PostalCode { get; set; }

        [EditAction(EditAction.Update)]
        public string MedicalSpeciality { get; set; }

        [EditAction(EditAction.Update)]
        public string EducationLevelCode { get; set; }

        [EditAction(EditAction.Update)]
        public string FullAddress { get; set; }

        [EditAction(EditAction.Update)]
        public string JobCode { get; set; }

        [EditAction(EditAction.Update)]
        public string MaritalStatusCode { get; set; }

        [EditAction(EditAction.Update)]
        public string ErrorMessage { get; set; }

        public DateTime CreatedOn { get; set; }

        public List<PISReceivedPrescriptionDetail> Details { get; set; }

        /// <summary>
        /// Details must not be null, since Select throws on a null source.
        /// </summary>
        public void Save()
        {
            // If either write throws, ts.Complete is skipped, and disposing the scope then aborts
            // the ambient transaction.
            using (TransactionScope ts = new TransactionScope())
            {
                Transactions.Current.Update<PISReceivedPrescription>(this);
                // The Select sets each detail's PrescriptionId to this Id as a side effect, and
                // ToList forces that to run before the list is saved. For example, three details
                // all get the header's Guid before the single Save call.
                PISReceivedPrescriptionDetail.Save(Details.Select(c => { c.PrescriptionId = this.Id; return c; }).ToList());
                ts.Complete();
            }
        }

        /// <summary>
        /// Performs the same header Update as Save, but without touching Details or opening a
        /// TransactionScope.
        /// </summary>
        public void UpdateStatus()
        {
            Transactions.Current.Update<PISReceivedPrescription>(this);
        }

        /// <summary>
        /// Fetches NotApplied rows sorted by CreatedOn with PageSize 5. Unlike GetUnsent in
        /// PISGetActivePrescriptionId, it returns an empty list, not null, when none match.
        /// </summary>
        public static List<PISReceivedPrescription> GetAllNotReceived()
        {
            var select = new SelectTransaction<PISReceivedPrescription>()
                .AddFilter(x => x.Status, ReceivedPrescriptionStatus.NotApplied, SearchOperators.Equal);
            select.PageSize = 5;
            select.SortField = "CreatedOn";
            select.Fetch();
            return select.Entities.ToList();
        }
    }
}
