/*
 * Runs one pass of Program.RunCycle after the shared first-start setup and checks its effects on
 * the support status setting, the terminology and drug coding tables, and a queued HID request.
 */
using ElvoNex.PIS.Manager;
using Xunit;

namespace ElvoNex.Tests
{
    public class StartTests
    {
        [Fact]
        public void One_cycle_records_support_syncs_and_works_off_the_queues()
        {
            Service.Ready();
            Db.Clear("PISReceivedPrescription", "DrugCodeMapping", "MedicationTerminology");
            // Queued with Status 0; the cycle should move it to 1.
            var id = FrontEnd.QueueHid("01140200001");

            Program.RunCycle();

            Assert.Equal("2", Db.Scalar("SELECT Value FROM GeneralSetting WHERE Parameter = 'ElvoNex_SupportStatus'"));
            Assert.Equal(9L, Db.Scalar("SELECT COUNT(*) FROM MedicationTerminology"));
            Assert.Equal(5L, Db.Scalar("SELECT COUNT(*) FROM DrugCodeMapping"));
            Assert.Equal(1, Db.Scalar("SELECT Status FROM PISReceivedPrescription WHERE Id = @p0", id));
        }
    }
}
