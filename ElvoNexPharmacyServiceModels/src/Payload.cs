/*
 * Holds the detail attached to a HIXResult: an id plus exception code, message and stack trace
 * text. It is mapped for edits to the HIX_Prescriptions table and written by
 * HIXPrescription.Update after the result.
 */
using SSM.DatabaseManager;
using System.Transactions;

namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("HIX_Prescriptions", EditAction = EditAction.All)]
    public class Payload
    {
        [IgnoreType]
        [PrimaryKey]
        [Identity]
        [EditAction(EditAction.All)]
        public long ItemId { get; set; }
        [EditAction(EditAction.All)]
        public string Id { get; set; }
        [EditAction(EditAction.All)]
        public string ExceptionCode { get; set; }
        [EditAction(EditAction.All)]
        public string ExceptionMessage { get; set; }
        [EditAction(EditAction.All)]
        public string ExceptionStackTrace { get; set; }
    }
}
