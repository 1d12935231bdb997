/*
 * Queue record for prescription-id lookups, read and updated through SSM.DatabaseManager with
 * Status tracking progress. GetUnsent pulls rows still in the Unsent state, and Update writes a
 * record back through the ambient transaction.
 */
using ElvoNex.Pharmacy.Models;
using SSM.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("PISGetActivePrescriptionId", EditAction = EditAction.Update)]
    [SelectTransaction("PISGetActivePrescriptionId")]
    public class PISGetActivePrescriptionId
    {
        #region Properties
        [EditAction(EditAction.Update)]
        [PrimaryKey]
        public Guid Id { get; set; }

        [EditAction(EditAction.Update)]
        public decimal PrescriptionId { get; set; }

        [EditAction(EditAction.Update)]
        public string Code { get; set; }

        /// <summary>
        /// Defaults to false and has no EditAction, so it is not among the columns tagged for
        /// updates.
        /// </summary>
        [DefaultValue(false)]
        public bool IsPersonIdentifier { get; set; }

        [EditAction(EditAction.Update)]
        public GetPrescriptionType Status { get; set; }

        [EditAction(EditAction.Update)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Not attributed for mapping; GetUnsent does not fill it.
        /// </summary>
        public List<PISGetActivePrescriptionIdDetail> PrescriptionIdDetails { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Returns null rather than an empty list when no rows match, so callers must check for
        /// null before iterating.
        /// </summary>
        public static List<PISGetActivePrescriptionId> GetUnsent()
        {
            var prescriptions = new SelectTransaction<PISGetActivePrescriptionId>()
                .AddFilter(x => x.Status, GetPrescriptionType.Unsent);
            // Sets the page size to five, so the fetch reads the unsent rows in batches of five
            // rather than the whole table.
            prescriptions.PageSize = 5;
            prescriptions.Fetch();

            return prescriptions.Entities.Any() ? prescriptions.Entities.ToList() : null;
        }

        public static void Update(PISGetActivePrescriptionId activePrescriptionId)
        {
            Transactions.Current.Update(activePrescriptionId);
        }
        #endregion
    }
}
