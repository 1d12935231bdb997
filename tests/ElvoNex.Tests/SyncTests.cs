/*
 * Tests the manager jobs that pull data from the ElvoNexSync web service and store it in MariaDB.
 * The constructor runs the shared setup, which points the managers at the service on port 10236
 * and at a temporary node folder. One test starts its own service process on port 10237 with an
 * empty coding file, redirects the client's URL to it, and afterwards restores the URL and kills
 * the process so later tests reach the usual service.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ElvoNex.Pharmacy.Models;
using ElvoNex.PIS.Manager;
using Xunit;

namespace ElvoNex.Tests
{
    /// <summary>
    /// The jobs that keep in step with the ElvoNexSync service, run against its stand-in.
    /// </summary>
    public class SyncTests
    {
        public SyncTests()
        {
            Service.Ready();
        }

        [Fact]
        public void GetMedicationTerminology_saves_new_entries_updates_changed_ones_and_reloads()
        {
            // Seeds three codes the service also returns, so the sync must update them rather than
            // add duplicates; the count stays at nine afterwards.
            Db.Clear("MedicationTerminology");
            Db.Execute("INSERT INTO MedicationTerminology (Code, Alias, Term, PersianMeaning, Type) VALUES " +
                       "('1', 'old', 'Old box', 'قدیمی', 4), ('229799001', 'BID', 'Twice a day', 'قدیمی', 1), ('26643006', 'PO', 'Oral', 'خوراکی', 2)");

            PISManager.Current.GetMedicationTerminology();

            Assert.Equal(9L, Db.Scalar("SELECT COUNT(*) FROM MedicationTerminology"));
            // CONCAT with IFNULL is used because CONCAT yields NULL when any part is NULL; the
            // trailing bar shows the alias is now empty or NULL.
            Assert.Equal("Insured workers|", Db.Scalar("SELECT CONCAT(Term, '|', IFNULL(Alias, '')) FROM MedicationTerminology WHERE Code = '1' AND Type = 4"));
            // The alias is kept while PersianMeaning is replaced by the service's value.
            Assert.Equal("BID|روزی دو بار", Db.Scalar("SELECT CONCAT_WS('|', Alias, PersianMeaning) FROM MedicationTerminology WHERE Code = '229799001'"));
            // Insurances and InsuranceBoxes are reloaded into the manager after saving, so they
            // reflect the new rows.
            Assert.Equal(new[] { "BITSA", "IHIO", "TAMIN" }, PISManager.Current.Insurances.Select(i => i.Term).OrderBy(t => t));
            Assert.Equal(2, PISManager.Current.InsuranceBoxes.Count);
        }

        [Fact]
        public void GetDrugCoding_replaces_the_table_with_every_page_and_pads_ERX_codes()
        {
            Db.Clear("DrugCodeMapping");
            Db.Execute("INSERT INTO DrugCodeMapping (IRCCode) VALUES ('STALE')");

            UpdateDrugCodingInformation.Current.GetDrugCoding();

            // The STALE row is gone and the five codes from all pages remain, each ERX code padded
            // with zeros to five digits.
            Assert.Equal("00001,00042,00777,02350,10453", Db.Scalar("SELECT GROUP_CONCAT(ERXCode ORDER BY ERXCode) FROM DrugCodeMapping"));
            Assert.Equal("امپرازول ۲۰ کپسول", Db.Scalar("SELECT FaName FROM DrugCodeMapping WHERE IRCCode = '1000040404'"));
        }

        [Fact]
        public void GetDrugCoding_keeps_the_table_when_the_first_page_is_empty()
        {
            // A coding file with only the header row makes the first page empty.
            var empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "elvonex-empty-sync")).FullName;
            File.WriteAllText(Path.Combine(empty, "DrugCodings.tsv"), "Id\tIRCCode\tERXCode\n");
            // A second service process, run under mono, listens on port 10237 and reads its data
            // from that folder.
            var standIn = Process.Start("mono", Path.Combine(Service.Repository, "stubs/ElvoNexSync/bin/Debug/net48/ElvoNexSync.exe") + " http://localhost:10237/ " + empty);
            var client = UpdateDrugCodingInformation.Current.ElvoNexSyncService;
            var url = client.Url;
            try
            {
                // Polls up to 50 times at 200 ms, about ten seconds, until the port accepts
                // connections; the test goes on even if it never does.
                for (int i = 0; i < 50 && !Listening(10237); i++)
                    Thread.Sleep(200);
                Db.Clear("DrugCodeMapping");
                Db.Execute("INSERT INTO DrugCodeMapping (IRCCode) VALUES ('KEPT')");
                // Only the shared client's URL is redirected, and the finally block restores it.
                client.Url = "http://localhost:10237/Service.asmx";

                UpdateDrugCodingInformation.Current.GetDrugCoding();

                // With an empty first page the existing row survives, so the table is replaced
                // only once data arrives.
                Assert.Equal("KEPT", Db.Scalar("SELECT GROUP_CONCAT(IRCCode) FROM DrugCodeMapping"));
            }
            finally
            {
                client.Url = url;
                standIn.Kill();
            }
        }

        [Fact]
        public void CheckPharmacySupport_refused_records_Undefined_and_keeps_the_expiration()
        {
            GeneralSetting.InsertOrUpdate("ElvoNex_SupportExpiration", "1/1/2030");
            GeneralSetting.InsertOrUpdate("ElvoNex_SupportStatus", "1");

            // The service refuses support here, and the check reports Undefined.
            Assert.Equal(ElvoNexManager.SupportStatus.Undefined, ElvoNexManager.Current.CheckPharmacySupport());

            // Undefined is stored as 2 in place of the seeded 1, while the expiration date is left
            // untouched.
            Assert.Equal("2", GeneralSetting.GetByParameter("ElvoNex_SupportStatus").Single().Value);
            Assert.Equal("1/1/2030", GeneralSetting.GetByParameter("ElvoNex_SupportExpiration").Single().Value);
        }

        /// <summary>
        /// Probes the port with a TCP connect; a refused connection raises SocketException and
        /// yields false.
        /// </summary>
        private static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("localhost", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
