/*
 * Tracks requests to fetch an active prescription, keyed by a Guid, whose Status, resulting
 * PrescriptionId and ErrorMessage are written back with Update; GetUnsent picks up pending rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("PISGetActivePrescriptionId", EditAction = EditAction.Update)]
    [SelectTransaction("PISGetActivePrescriptionId")]
    public class PISGetActivePrescriptionId
    {
        [EditAction(EditAction.Update)]
        [PrimaryKey]
        public Guid Id { get; set; }

        [EditAction(EditAction.Update)]
        public decimal PrescriptionId { get; set; }

        [EditAction(EditAction.Update)]
        public string Code { get; set; }

        /// <summary>
        /// Has DefaultValue(false) but no EditAction, unlike the members that Update writes back.
        /// </summary>
        [DefaultValue(false)]
        public bool IsPersonIdentifier { get; set; }

        [EditAction(EditAction.Update)]
        public GetPrescriptionType Status { get; set; }

        [EditAction(EditAction.Update)]
        public string ErrorMessage { get; set; }

        public List<PISGetActivePrescriptionIdDetail> PrescriptionIdDetails { get; set; }

        /// <summary>
        /// Sets PageSize to 5 before fetching rows with Status Unsent, and returns null, not an
        /// empty list, when none match, so callers must check for null.
        /// </summary>
        public static List<PISGetActivePrescriptionId> GetUnsent()
        {
            var select = new SelectTransaction<PISGetActivePrescriptionId>()
                .AddFilter(x => x.Status, GetPrescriptionType.Unsent, SearchOperators.Equal);
            select.PageSize = 5;
            select.Fetch();
            return select.Entities.Any() ? select.Entities.ToList() : null;
        }

        public static void Update(PISGetActivePrescriptionId activePrescriptionId)
        {
            Transactions.Current.Update<PISGetActivePrescriptionId>(activePrescriptionId);
        }
    }
}
