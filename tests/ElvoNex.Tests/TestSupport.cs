/*
 * Shared helpers for the tests: Db runs raw SQL on the test database, Service prepares settings
 * and a node folder once per test run, and FrontEnd inserts the queue and prescription rows the
 * front-end would. Service.Start has to run before the managers' Current instances are first
 * created, since they read the settings it writes; the Lazy field and Ready give that order for
 * every test that calls Ready. Test parallelization is disabled for the assembly because the tests
 * share one database, one node folder and the managers' single instances.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ElvoNex.Pharmacy.Models;
using ElvoNex.PIS.Manager;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElvoNex.Tests
{
    /// <summary>
    /// Direct SQL on the test database, to put rows in and read back what the code stored.
    /// </summary>
    static class Db
    {
        /// <summary>
        /// Read once from the application configuration's ElvoNexPharmacy entry; every call opens
        /// its own connection with it.
        /// </summary>
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["ElvoNexPharmacy"].ConnectionString;

        public static void Execute(string sql, params object[] values)
        {
            Run(sql, values, c => c.ExecuteNonQuery());
        }

        public static object Scalar(string sql, params object[] values)
        {
            return Run(sql, values, c => c.ExecuteScalar());
        }

        /// <summary>
        /// Removes every row with DELETE; names are spliced into the SQL inside backticks, so they
        /// must be literal table names.
        /// </summary>
        public static void Clear(params string[] tables)
        {
            foreach (var table in tables)
                Execute("DELETE FROM `" + table + "`");
        }

        /// <summary>
        /// Opens, uses and disposes a connection per call, so no connection outlives one statement.
        /// </summary>
        private static T Run<T>(string sql, object[] values, Func<MySqlCommand, T> body)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                using (var command = new MySqlCommand(sql, connection))
                {
                    // Values bind by position as @p0, @p1 and so on; a Guid is sent as its string
                    // form, matching how the tests compare Guid columns.
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i] is Guid ? values[i].ToString() : values[i]);
                    return body(command);
                }
            }
        }
    }

    /// <summary>
    /// The first-start settings and a SEPAS node folder filled from the sample node, set before
    /// the managers are first created, as the start command does.
    /// </summary>
    static class Service
    {
        /// <summary>
        /// Computed at type load by walking up from the test binaries to the folder that holds
        /// ElvoNexPharmacyService.slnx.
        /// </summary>
        public static readonly string Repository = FindRepository();
        public static readonly string Node = Path.Combine(Path.GetTempPath(), "elvonex-test-node");
        /// <summary>
        /// Lazy makes Start run once per test process; later Ready calls reuse its result.
        /// </summary>
        private static readonly Lazy<bool> Started = new Lazy<bool>(Start);

        public static void Ready()
        {
            Assert.True(Started.Value);
        }

        /// <summary>
        /// Reads and writes records as XML files at Node/folder/name.xml with XmlSerializer; Write
        /// creates the folder first.
        /// </summary>
        public static T Read<T>(string folder, string name)
        {
            using (var stream = File.OpenRead(Path.Combine(Node, folder, name + ".xml")))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        public static void Write(string folder, string name, object record)
        {
            Directory.CreateDirectory(Path.Combine(Node, folder));
            using (var stream = File.Create(Path.Combine(Node, folder, name + ".xml")))
                new XmlSerializer(record.GetType()).Serialize(stream, record);
        }

        private static bool Start()
        {
            // The previous run's node folder is removed so File.Copy below never meets an existing
            // file.
            if (Directory.Exists(Node))
                Directory.Delete(Node, true);
            foreach (var file in Directory.GetFiles(Path.Combine(Repository, "stubs/SDK/node"), "*.xml", SearchOption.AllDirectories))
            {
                // Substring cuts the sample root plus its separator, keeping each file's relative
                // path, so a sample at sub/a.xml lands at sub/a.xml under Node.
                var target = Path.Combine(Node, file.Substring(Path.Combine(Repository, "stubs/SDK/node").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // Settings and terminology are emptied before the first-start values go in, so earlier
            // runs leave nothing behind.
            Db.Clear("GeneralSetting", "MedicationTerminology");
            GeneralSetting.InsertOrUpdate("HIX_ElvoNexGuyCode", "1001");
            // The managers' service endpoint; one sync test redirects a client to port 10237
            // instead.
            GeneralSetting.InsertOrUpdate("SRV_ElvoNexWSUrl", "http://localhost:10236/Service.asmx");
            GeneralSetting.InsertOrUpdate("PIS_Setting_PharmacyName", "داروخانه آزمون");
            GeneralSetting.InsertOrUpdate("PIS_Setting_SIAMId", "1001");
            GeneralSetting.InsertOrUpdate("PIS_Setting_NodeURL", Node);
            // Touching each Current creates the managers now, after the settings exist; true means
            // all three were created.
            return PISManager.Current != null && ElvoNexManager.Current != null && UpdateDrugCodingInformation.Current != null;
        }

        private static string FindRepository()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!folder.GetFiles("ElvoNexPharmacyService.slnx").Any())
                folder = folder.Parent;
            return folder.FullName;
        }
    }
}

namespace ElvoNex.Tests
{
    /// <summary>
    /// Rows the pharmacy front-end would put into the queue tables.
    /// </summary>
    static class FrontEnd
    {
        /// <summary>
        /// Each queue helper inserts a Status 0 row under a fresh Guid and returns it, so a test
        /// can read that row's Status later.
        /// </summary>
        public static Guid QueueHid(string hid)
        {
            var id = Guid.NewGuid();
            Db.Execute("INSERT INTO PISReceivedPrescription (Id, HID, Status) VALUES (@p0, @p1, 0)", id, hid);
            return id;
        }

        public static Guid QueueActiveId(string code, bool isPersonIdentifier = false)
        {
            var id = Guid.NewGuid();
            Db.Execute("INSERT INTO PISGetActivePrescriptionId (Id, Code, IsPersonIdentifier, Status) VALUES (@p0, @p1, @p2, 0)", id, code, isPersonIdentifier);
            return id;
        }

        public static Guid QueueSend(decimal prescriptionId)
        {
            var id = Guid.NewGuid();
            Db.Execute("INSERT INTO PISSenderPrescription (Id, PrescriptionId, Status) VALUES (@p0, @p1, 0)", id, prescriptionId);
            return id;
        }

        /// <summary>
        /// A dispensed prescription with two lines, the second replaced by a third.
        /// </summary>
        public static void Dispense(decimal prescriptionId, int birthYear = 1360, string nationalCode = "0012345678", string firstIrc = "1000010101")
        {
            // The prescription header, with fixed patient, prescriber and insurance values; only
            // the id, national code and birth year vary.
            Db.Execute("INSERT INTO PISPyramidPrescription (PrescriptionId, HID, NationalCode, FullName, BirthYear, InsuredNumber, AdmissionDateTime, DispenseDate, TotalCost, PrescriberCode, PrescriberName, PrescriberLastName, InsuranceTerm, InsuranceBoxCode, InsuranceCode) " +
                       "VALUES (@p0, '140200001', @p1, 'علی رضایی', @p2, '778899', '2023-07-31 10:20:30', '2023-07-31 10:20:30', 120000, '12345', 'سارا', 'احمدی', 'TAMIN', '1', '1')", prescriptionId, nationalCode, birthYear);
            // Detail ids start at ten times the prescription id: for prescription 5 the rows are
            // 50, 51 and 52, and row 52 has ParentId 51, replacing the second line.
            Db.Execute("INSERT INTO PISPyramidPrescriptionDetail (Id, PrescriptionId, IRC, Name, ParentId, TotalNumber, PatientCost, InsuranceCost) VALUES " +
                       "(@p0, @p1, @p2, 'Acetaminophen', 0, 20, 10000, 40000), (@p0 + 1, @p1, '1000020202', 'Amoxicillin', 0, 10, 0, 0), (@p0 + 2, @p1, '1000030303', 'Ibuprofen', @p0 + 1, 10, 0, 0)",
                       prescriptionId * 10, prescriptionId, firstIrc);
        }
    }
}
