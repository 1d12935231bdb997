/*
 * Maps the outcome recorded for a prescription submission: its result type, payload class name,
 * conversation id and a linked Payload. HIXPrescription.Update writes it together with that
 * Payload.
 */
using SSM.DatabaseManager;
using System.Transactions;

namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("HIX_Prescriptions", EditAction = EditAction.All)]
    public class HIXResult
    {
        [IgnoreType]
        [PrimaryKey]
        [Identity]
        [EditAction(EditAction.All)]
        public long ItemId { get; set; }
        public Payload Payload { get; set; }
        [EditAction(EditAction.All)]
        public string PayloadClass { get; set; }
        [EditAction(EditAction.All)]
        public ResultType Type { get; set; }
        [EditAction(EditAction.All)]
        public string ConversationId { get; set; }
    }
}
