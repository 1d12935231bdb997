/*
 * Drives PISManager.Current's queue jobs end to end: a test queues work through FrontEnd, keeps
 * the issuers' replies as files under Service's node folder, runs a job and reads the outcome back
 * as Status and ErrorMessage joined by CONCAT_WS. An HID is a two-digit issuer prefix plus an
 * identifier, and CopyPrescription files a variant of the sample reply under issuer_identifier so
 * a test can steer which reply the job finds. PISManager.Current is shared by all tests, so tests
 * that swap its terminology lists restore them in finally.
 */
using System;
using System.IO;
using System.Linq;
using ElvoNex.Pharmacy.Models;
using ElvoNex.Pharmacy.Service.Manager;
using ElvoNex.PIS.Manager;
using SDK.DataModel;
using Xunit;

namespace ElvoNex.Tests
{
    /// <summary>
    /// PISManager's queue jobs against the SEPAS SDK replacement and its node folder.
    /// </summary>
    public class PrescriptionQueueTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so all eight queue and result tables are
        /// cleared before every test and rows from one test cannot change another's outcome.
        /// </summary>
        public PrescriptionQueueTests()
        {
            Service.Ready();
            Db.Clear("PISReceivedPrescription", "PISReceivedPrescriptionDetail", "PISReceivedPrescriptionDetailIngredients",
                "PISGetActivePrescriptionId", "PISGetActivePrescriptionIdDetail", "PISSenderPrescription", "PISPyramidPrescription", "PISPyramidPrescriptionDetail");
        }

        private static string Received(Guid id)
        {
            // CONCAT_WS drops a NULL ErrorMessage, so a clean success reads "1" and a failure
            // reads status, bar and message.
            return (string)Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISReceivedPrescription WHERE Id = @p0", id);
        }

        /// <summary>
        /// A copy of the sample prescription under another identifier and national code.
        /// </summary>
        private static MedicationPrescriptionsMessageVO CopyPrescription(string issuer, string id, Action<MedicationPrescriptionsMessageVO> change)
        {
            // Each copy starts from the stored TAMIN_140200001 reply with national code
            // 0055555555; change runs after that, so a caller can still set its own code. The copy
            // is filed as issuer_id, e.g. IHIO_555 answers HID 02555 below.
            var message = Service.Read<MedicationPrescriptionsMessageVO>("prescriptions", "TAMIN_140200001");
            message.Person.NationalCode = "0055555555";
            change(message);
            Service.Write("prescriptions", issuer + "_" + id, message);
            return message;
        }

        [Fact]
        public void GetAllPrescriptionByHID_stores_the_prescription_with_Gregorian_dates()
        {
            // Prefix 01 plus the sample's identifier 140200001, so the job finds the stored sample
            // reply.
            var id = FrontEnd.QueueHid("01140200001");

            PISManager.Current.GetAllPrescriptionByHID();

            Assert.Equal("1", Received(id));
            // Dates are stored as Gregorian DATETIME values, e.g. admission 2023-07-31 10:20:30;
            // the detail and its ingredient land in their own tables with ErxCode, TotalNumber,
            // Term, Amount and AmountMax.
            Assert.Equal("2023-07-31 10:20:30|1981-04-04 00:00:00|حسن رضایی|1|1", Db.Scalar("SELECT CONCAT_WS('|', AdmissionDate, BirthDate, FatherName, InsurerCode, GenderCode) FROM PISReceivedPrescription WHERE Id = @p0", id));
            Assert.Equal("00042|20|Paracetamol|500|1000", Db.Scalar("SELECT CONCAT_WS('|', d.ErxCode, d.TotalNumber, i.Term, i.Amount, i.AmountMax) FROM PISReceivedPrescriptionDetail d " +
                                                                    "JOIN PISReceivedPrescriptionDetailIngredients i ON i.PrescriptionDetailId = d.Id WHERE d.PrescriptionId = @p0", id));
            // ToMiladi reads the text as day/month/year in the Solar Hijri calendar: day 5 of
            // month 3 in 1402 is 26 May 2023, with the time kept.
            Assert.Equal(new DateTime(2023, 5, 26, 10, 20, 30), BaseManager.ToMiladi("5/3/1402 10:20:30"));
        }

        [Theory]
        [InlineData("02", "IHIO")]
        [InlineData("07", "BITSA")]
        public void GetAllPrescriptionByHID_asks_the_issuer_the_prefix_names(string prefix, string issuer)
        {
            // The copy is filed as IHIO_555 or BITSA_555, so Status becomes 1 only if prefix 02 or
            // 07 makes the job ask that issuer.
            CopyPrescription(issuer, "555", m => { });
            var id = FrontEnd.QueueHid(prefix + "555");

            PISManager.Current.GetAllPrescriptionByHID();

            Assert.Equal("1", Received(id));
        }

        [Fact]
        public void GetAllPrescriptionByHID_records_a_short_or_unknown_HID_as_Error()
        {
            // "01" is only the issuer prefix with no identifier and gets Status 3 with a fixed
            // message; "01999" is well formed but no TAMIN_999 reply exists, so it gets Status 3
            // with the not-found message.
            var tooShort = FrontEnd.QueueHid("01");
            var unknown = FrontEnd.QueueHid("01999");

            PISManager.Current.GetAllPrescriptionByHID();

            Assert.Equal("3|Invalid HID code.", Received(tooShort));
            Assert.Equal("3|هیچ نسخه ای با شناسه وارد شده یافت نشد", Received(unknown));
        }

        [Theory]
        [InlineData("Composition", "(Composition Object)")]
        [InlineData("Admission", "(Admission Object)")]
        [InlineData("Insurance", "(Insurance Object) نسخه دریافتی فاقد اطلاعات بیمه ای است")]
        [InlineData("Insurer", "سازمان بیمه گر")]
        [InlineData("InsuranceBox", "(InsuranceBox Object)")]
        [InlineData("MedicationPrescriptions", "(MedicationPrescriptions Object)")]
        [InlineData("Orders", "(Composition.MedicationPrescriptions.Orders Object)")]
        public void GetAllPrescriptionByHID_records_a_reply_missing_a_part_as_DataInvalid(string part, string message)
        {
            // Each case files TAMIN_<part> with one piece removed, and QueueHid("01" + part) makes
            // the job fetch exactly that copy.
            CopyPrescription("TAMIN", part, m =>
            {
                var composition = m.Composition;
                switch (part)
                {
                    case "Composition": m.Composition = null; break;
                    case "Admission": composition.Admission = null; break;
                    case "Insurance": composition.Insurance = null; break;
                    case "Insurer": composition.Insurance.Insurer = null; break;
                    case "InsuranceBox": composition.Insurance.InsuranceBox = null; break;
                    case "MedicationPrescriptions": composition.MedicationPrescriptions = null; break;
                    // Orders is emptied rather than nulled, so an empty order list must also count
                    // as missing.
                    default: composition.MedicationPrescriptions.Orders = new MedicationOrderVO[0]; break;
                }
            });
            var id = FrontEnd.QueueHid("01" + part);

            PISManager.Current.GetAllPrescriptionByHID();

            // Status 2 and a message naming the missing part; a table-wide detail count of zero
            // shows no partial prescription was stored.
            Assert.StartsWith("2|", Received(id));
            Assert.Contains(message, Received(id));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM PISReceivedPrescriptionDetail"));
        }

        [Fact]
        public void GetActivePrescription_stores_each_id_with_the_insurance_code_of_its_issuer()
        {
            // Terminology is loaded first; the next test shows that with an empty Insurances list
            // the job ends in Status 3.
            PISManager.Current.GetMedicationTerminology();
            // Two more replies for national code 0012345678, filed under IHIO and SALAMAT, so the
            // search is expected to find three prescriptions from three issuers.
            CopyPrescription("IHIO", "777", m => m.Person.NationalCode = "0012345678");
            CopyPrescription("SALAMAT", "888", m => m.Person.NationalCode = "0012345678");
            var byNationalCode = FrontEnd.QueueActiveId("0012345678");
            // The same code queued with the second flag set; the check below expects it to yield
            // the same three prescriptions.
            var byBafiaId = FrontEnd.QueueActiveId("0012345678", true);
            var unknown = FrontEnd.QueueActiveId("0099999999");

            PISManager.Current.GetActivePrescription();

            var details = "SELECT GROUP_CONCAT(CONCAT_WS(':', HID, InsuranceCode) ORDER BY HID) FROM PISGetActivePrescriptionIdDetail WHERE ActivePrescriptionId = @p0";
            Assert.Equal("1", Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISGetActivePrescriptionId WHERE Id = @p0", byNationalCode));
            // Sorted by HID: 140200001 gets insurance code 1 and 777 gets 2, while 888 from
            // SALAMAT has no code, so CONCAT_WS leaves just its HID.
            Assert.Equal("140200001:1,777:2,888", Db.Scalar(details, byNationalCode));
            Assert.Equal("140200001:1,777:2,888", Db.Scalar(details, byBafiaId));
            // An unknown national code ends in Status 2 with a not-found message, unlike an
            // unknown HID, which ends in Status 3.
            Assert.Equal("2|هیچ نسخه ای برای کد ملی وارد شده یافت نشد", Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISGetActivePrescriptionId WHERE Id = @p0", unknown));
            // The copies are removed so later searches on the same national code do not find these
            // extra replies.
            File.Delete(Path.Combine(Service.Node, "prescriptions", "IHIO_777.xml"));
            File.Delete(Path.Combine(Service.Node, "prescriptions", "SALAMAT_888.xml"));
        }

        [Fact]
        public void GetActivePrescription_without_insurance_terminology_is_ErrorForSetting()
        {
            var id = FrontEnd.QueueActiveId("0012345678");
            // PISManager.Current outlives this test, so the list is swapped and put back in
            // finally even if the job throws.
            var insurances = PISManager.Current.Insurances;
            PISManager.Current.Insurances = new System.Collections.Generic.List<MedicationTerminology>();
            try
            {
                PISManager.Current.GetActivePrescription();
            }
            finally
            {
                PISManager.Current.Insurances = insurances;
            }

            // Without insurance terminology the queued id ends with Status 3 and no details are
            // written.
            Assert.StartsWith("3|", (string)Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISGetActivePrescriptionId WHERE Id = @p0", id));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM PISGetActivePrescriptionIdDetail"));
        }

        [Fact]
        public void SendAllPrescription_sends_each_line_with_its_replacement_and_stores_the_uids()
        {
            PISManager.Current.GetMedicationTerminology();
            FrontEnd.Dispense(501);
            // QueueSend returns the Id of the PISSenderPrescription row that queues dispensed
            // prescription 501.
            var id = FrontEnd.QueueSend(501);

            PISManager.Current.SendAllPrescription();

            Assert.Equal("1", Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISSenderPrescription WHERE Id = @p0", id));
            // The MessageUId stored on the row names the file in the dispensed folder that holds
            // the message that was sent.
            var sent = Service.Read<DispensedPrescriptionsMessageVO>("dispensed", (string)Db.Scalar("SELECT MessageUId FROM PISSenderPrescription WHERE Id = @p0", id));
            var lines = sent.Composition.DispensedPrescriptions.MedicationDispensed;
            // Each dispensed line carries its product code and name; the second line also names
            // the product that replaced it.
            Assert.Equal(new[] { "1000010101:PARACETAMOL", "1000020202:Amoxicillin" }, lines.Select(l => l.ProductCode.Coded_string + ":" + l.ProductCode.Value));
            Assert.Equal("1000030303", lines[1].ReplaceMedication.ProductCode.Coded_string);
            // The admission date and time go out as separate Solar Hijri parts, joined here as
            // year/month/day hour:minute:second.
            Assert.Equal("1402/5/9 10:20:30", string.Format("{0}/{1}/{2} {3}:{4}:{5}", sent.Composition.Admission.AdmissionDate.Year, sent.Composition.Admission.AdmissionDate.Month,
                sent.Composition.Admission.AdmissionDate.Day, sent.Composition.Admission.AdmissionTime.Hour, sent.Composition.Admission.AdmissionTime.Minute, sent.Composition.Admission.AdmissionTime.Second));
            // as string makes the check fail when CompositionUID is NULL, since DBNull is not a
            // string.
            Assert.NotNull(Db.Scalar("SELECT CompositionUID FROM PISSenderPrescription WHERE Id = @p0", id) as string);
        }

        [Fact]
        public void SendAllPrescription_sends_a_box_missing_from_the_local_terminology_with_its_code()
        {
            FrontEnd.Dispense(502);
            var id = FrontEnd.QueueSend(502);
            var boxes = PISManager.Current.InsuranceBoxes;
            // With an empty box list the local terminology has no match, yet the send must still
            // succeed and pass the box code "1" through.
            PISManager.Current.InsuranceBoxes = new System.Collections.Generic.List<MedicationTerminology>();
            try
            {
                PISManager.Current.SendAllPrescription();
            }
            finally
            {
                PISManager.Current.InsuranceBoxes = boxes;
            }

            Assert.Equal("1", Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISSenderPrescription WHERE Id = @p0", id));
            var sent = Service.Read<DispensedPrescriptionsMessageVO>("dispensed", (string)Db.Scalar("SELECT MessageUId FROM PISSenderPrescription WHERE Id = @p0", id));
            Assert.Equal("1", sent.Composition.Insurance.InsuranceBox.Coded_string);
        }

        [Fact]
        public void SendAllPrescription_marks_a_failed_send_Sendfailed_with_its_message()
        {
            // Three prescriptions fail at different steps: birth year 1270, a national code whose
            // insurance check fails although a person record is filed for it, and an empty first
            // IRC code.
            FrontEnd.Dispense(601, birthYear: 1270);
            FrontEnd.Dispense(602, nationalCode: "0077777777");
            Service.Write("persons", "0077777777", new PersonVO { NationalCode = "0077777777", BirthDate = new DO_DATE { Year = 1360, Month = 1, Day = 1 } });
            FrontEnd.Dispense(603, firstIrc: "");
            var tooOld = FrontEnd.QueueSend(601);
            var uninsured = FrontEnd.QueueSend(602);
            var invalid = FrontEnd.QueueSend(603);
            // CreateDirectory makes sure the folder exists so the count works on a first run;
            // comparing it after the job shows no failed send writes a message file.
            var saved = Directory.CreateDirectory(Path.Combine(Service.Node, "dispensed")).GetFiles().Length;

            PISManager.Current.SendAllPrescription();

            var outcome = "SELECT CONCAT_WS('|', Status, ErrorMessage, NormalizedErrorMessage) FROM PISSenderPrescription WHERE Id = @p0";
            // Status 2 with the person lookup's message; it has no normalized form, so CONCAT_WS
            // ends after the message.
            Assert.Equal("2|GetPersonByBirth خطا در استعلام اطلاعات فردی - تاریخ تولد نسخه ثبت شده اشتباه است : خطا در استعلام اطلاعات فردی", Db.Scalar(outcome, tooOld));
            Assert.Equal("2|CallupInsurance : فاقد استحقاق درمان", Db.Scalar(outcome, uninsured));
            // A failed product code check also stores a normalized code, INVALID: followed by the
            // field.
            Assert.Equal("2|MedicationDispensed.ProductCode is missing or invalid.|INVALID:MedicationDispensed.ProductCode", Db.Scalar(outcome, invalid));
            Assert.Equal(saved, Directory.GetFiles(Path.Combine(Service.Node, "dispensed")).Length);
        }

        [Fact]
        public void SDK_version_calls_return_the_replacement_values()
        {
            // The version and type calls return fixed strings, pinned here exactly.
            Assert.Equal("1.0.0.0", PISManager.GetSDKFullVersion());
            Assert.Equal("SEPAS SDK stand-in 1.0.0.0", PISManager.GetSDKVersionInfo());
            Assert.Equal("Stand-in (local node folder)", PISManager.GetSDKType());
        }
    }
}
