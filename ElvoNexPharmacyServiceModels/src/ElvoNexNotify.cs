/*
 * Maps notification records to the ElvoNexNotify table through SSM.DatabaseManager attributes and
 * offers static helpers over that table. GetLastId reports the highest stored ElvonexNotifyId.
 * GetUnsendList returns rows of type SendToElvoNex that are still in Wait status. SaveAll and
 * UpdateAll write whole lists at once. Every helper goes through
 * SSM.DatabaseManager.Transactions.Current, so their reads and writes share whatever transaction
 * is current for the caller.
 */
using ElvoNex.Pharmacy.Service.ElvoNexSync;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ElvoNex.Pharmacy.Service.Models
{
    /// <summary>
    /// The table mapping permits Insert and Update. The per-column EditAction flags below mark
    /// which columns take part in each operation.
    /// </summary>
    [SSM.DatabaseManager.EditTransaction("ElvoNexNotify", EditAction = SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Insert)]
    [SSM.DatabaseManager.SelectTransaction("ElvoNexNotify")]
    public class ElvoNexNotify
    {

        #region column
        [SSM.DatabaseManager.PrimaryKey]
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]
        public Guid Id { get; set; }
        /// <summary>
        /// شناسه صفحه در وب سایت
        /// </summary>
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]
        public int ElvonexNotifyId { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]
        public NotifyType Type { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]
        public NotifyStatus Status { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]

        public string Title { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]

        public string Text { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]
        public DateTime CreatedOn { get; set; }
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Update | SSM.DatabaseManager.EditAction.Delete)]
        public DateTime ReceivedOn { get; set; }
        /// <summary>
        /// Unlike the other columns, ParentId's EditAction flags leave out Update. It is written on
        /// insert but is not among the columns marked for updates.
        /// </summary>
        [SSM.DatabaseManager.EditAction(SSM.DatabaseManager.EditAction.Insert | SSM.DatabaseManager.EditAction.Delete)]

        public Guid ParentId { get; set; }

        #endregion

        /// <summary>
        /// Returns the highest stored ElvonexNotifyId. ISNULL makes an empty table yield 0, so the
        /// caller can always ask for ids above this value.
        /// </summary>
        public static int GetLastId()
        {
            // Example: with stored ids 5 and 9, the query returns 9.
            return SSM.DatabaseManager.Transactions.Current.FetchValue<int>("SELECT ISNULL(MAx([ElvonexNotifyId]) , 0 ) FROM [ElvoNexNotify]", CommandType.Text);
        }


        /// <summary>
        /// Returns notifications of type SendToElvoNex that are still in Wait status. Both filters
        /// apply together.
        /// </summary>
        public static List<ElvoNexNotify> GetUnsendList()
        {
            SSM.DatabaseManager.SelectTransaction<ElvoNexNotify> select = new SSM.DatabaseManager.SelectTransaction<ElvoNexNotify>();

            select.AddFilter(x => x.Type, NotifyType.SendToElvoNex);
            select.AddFilter(x => x.Status, NotifyStatus.Wait);


            // Fetch runs the query with both filters and fills Entities. ToList then returns a new
            // list over those same entity objects.
            select.Fetch();
            return select.Entities.ToList();
        }

        /// <summary>
        /// Inserts every item of the list in one call. The class generates no Id itself, so each
        /// item needs its Id assigned before this runs.
        /// </summary>
        public static void SaveAll(List<ElvoNexNotify> notify)
        {
            SSM.DatabaseManager.Transactions.Current.InsertRange(notify);
        }

        public static void UpdateAll(List<ElvoNexNotify> notifyList)
        {
            // Writes each item back, matched on its primary key Id. Only columns whose flags
            // include Update are part of this write.
            SSM.DatabaseManager.Transactions.Current.UpdateRange(notifyList);
        }


    }
}
