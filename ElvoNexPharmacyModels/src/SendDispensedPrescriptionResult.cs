/*
 * Holds the outcome fields of a sent prescription: three identifier strings and six error texts.
 * The class is mapped for update to the PISSenderPrescription table. PISSenderPrescription.Update
 * writes it right after the parent row.
 */
using SSM.DatabaseManager;
using System;
using System.Linq.Expressions;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("PISSenderPrescription", EditAction = EditAction.UPDATE)]
    public class SendDispensedPrescriptionResult
    {
        /// <summary>
        /// Id is the key used to match this result to its row during the update.
        /// </summary>
        [PrimaryKey]
        [EditAction(EditAction.UPDATE)]
        public Guid Id { get; set; }

        [EditAction(EditAction.UPDATE)]
        public String MessageUId { get; set; }

        [EditAction(EditAction.UPDATE)]
        public String CompositionUID { get; set; }

        [EditAction(EditAction.UPDATE)]
        public String PatientUID { get; set; }

        [EditAction(EditAction.UPDATE)]
        public String ErrorCategoryCritical { get; set; }
        [EditAction(EditAction.UPDATE)]
        public String ErrorCategoryType { get; set; }
        [EditAction(EditAction.UPDATE)]
        public String ErrorDescription { get; set; }
        [EditAction(EditAction.UPDATE)]
        public String ErrorMessage { get; set; }
        [EditAction(EditAction.UPDATE)]
        public String ErrorSolution { get; set; }
        [EditAction(EditAction.UPDATE)]
        public String NormalizedErrorMessage { get; set; }

    }
}
