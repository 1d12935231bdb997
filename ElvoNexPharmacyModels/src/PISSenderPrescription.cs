/*
 * Tracks the sending state of a prescription and writes changes back with updates only.
 * GetAllUnsent loads the rows whose status is Unsent. Update writes the row and then its
 * SendResult through Transactions.Current.
 */
using SSM.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("PISSenderPrescription", EditAction = EditAction.UPDATE)]
    [SelectTransaction("PISSenderPrescription")]
    public class PISSenderPrescription
    {
        public enum SenderPrescriptionStatus
        {
            Unsent,
            Sent,
            Sendfailed
        }
        [PrimaryKey]
        [EditAction(EditAction.UPDATE)]
        public Guid Id { get; set; }

        [EditAction(EditAction.UPDATE)]
        public Decimal PrescriptionId { get; set; }

        [EditAction(EditAction.UPDATE)]
        public SenderPrescriptionStatus Status { get; set; }

        [EditAction(EditAction.UPDATE)]
        public DateTime SendDate { get; set; }
        [EditAction(EditAction.UPDATE)]
        public DateTime ResponseDate { get; set; }

        /// <summary>
        /// This has no EditAction attribute, so Update writes it in a separate call instead of as
        /// one of this row's columns.
        /// </summary>
        public SendDispensedPrescriptionResult SendResult { get; set; }

        /// <summary>
        /// Only rows still in the Unsent status are returned. A row in Sent or Sendfailed is never
        /// picked up again here.
        /// </summary>
        public static List<PISSenderPrescription> GetAllUnsent()
        {
            var query = new SelectTransaction<PISSenderPrescription>().AddFilter(x => x.Status, SenderPrescriptionStatus.Unsent);
            // Fetch loads the rows into Entities, and ToList then copies them into the list that
            // is returned.
            query.Fetch();
            return query.Entities.ToList();
        }

        public void Update()
        {
            Transactions.Current.Update(this);
            // SendResult's class is mapped for update to the same PISSenderPrescription table, so
            // both updates write to that one table.
            Transactions.Current.Update(this.SendResult);
        }
    }
}
