/*
 * Runs the data calls of both ElvoNex.Pharmacy.Models and the service's Models against the
 * database and checks the stored rows with raw SQL through Db. Most tests first clear their tables
 * or delete their own name prefix, so leftovers from earlier runs cannot change a count or a
 * search. Rows that need an existing header come from FrontEnd helpers, whose returned Id is then
 * used in the checks. Values are read back as CONCAT_WS strings, so one assertion covers several
 * columns and NULL columns drop out of the joined text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Pharmacy.Models;
using Xunit;
using ServiceModels = ElvoNex.Pharmacy.Service.Models;

namespace ElvoNex.Tests
{
    /// <summary>
    /// 001's and 002's model calls against MariaDB through the data-access replacement.
    /// </summary>
    public class ModelDataAccessTests
    {
        [Fact]
        public void GeneralSetting_of_the_models_matches_anywhere_and_upserts()
        {
            // Rows from earlier runs share the T1 prefix; without this delete the first
            // InsertOrUpdate could find an old row and the search below could return extras.
            Db.Execute("DELETE FROM GeneralSetting WHERE Parameter LIKE 'T1%'");
            // The second call with the same Parameter is expected to change the existing row
            // rather than add one: Fill later reads Value "2", and the search returns A only once.
            GeneralSetting.InsertOrUpdate("T1_Setting_A", "1");
            GeneralSetting.InsertOrUpdate("T1_Setting_A", "2");
            new GeneralSetting { Parameter = "T1_Setting_B", Value = "ب" }.Save();

            // "T1_Setting_" is only part of both names, so this expects the models' search to
            // match within the column; OrderBy makes the check independent of row order.
            Assert.Equal(new[] { "T1_Setting_A", "T1_Setting_B" }, GeneralSetting.GetByParameter("T1_Setting_").Select(s => s.Parameter).OrderBy(p => p));
            // Only Parameter is set, so Fill has to find the row by that value alone and return
            // true; after Delete the same lookup on a fresh object returns false.
            var loaded = new GeneralSetting { Parameter = "T1_Setting_A" };
            Assert.True(loaded.Fill());
            Assert.Equal("2", loaded.Value);
            loaded.Delete();
            Assert.False(new GeneralSetting { Parameter = "T1_Setting_A" }.Fill());
        }

        [Fact]
        public void GeneralSetting_of_the_service_matches_exactly_and_upserts()
        {
            // Cleared by its own prefix, so the T1 and T2 tests never touch each other's rows.
            Db.Execute("DELETE FROM GeneralSetting WHERE Parameter LIKE 'T2%'");
            new ServiceModels.GeneralSetting { Parameter = "T2_Url", Value = "a" }.Save();
            ServiceModels.GeneralSetting.InsertOrUpdate("T2_Url_Old", "b");
            ServiceModels.GeneralSetting.InsertOrUpdate("T2_Url_Old", "c");

            // T2_Url is a prefix of T2_Url_Old, yet Single expects one row: the service's search
            // compares the whole value, giving "a" for T2_Url and "c" for T2_Url_Old after its
            // update.
            Assert.Equal("a", ServiceModels.GeneralSetting.GetByParameter("T2_Url").Single().Value);
            Assert.Equal("c", ServiceModels.GeneralSetting.GetByParameter("T2_Url_Old").Single().Value);
            // Delete with just Parameter set removes the row, and the same exact search then
            // returns an empty sequence rather than null.
            new ServiceModels.GeneralSetting { Parameter = "T2_Url" }.Delete();
            Assert.Empty(ServiceModels.GeneralSetting.GetByParameter("T2_Url"));
        }

        [Fact]
        public void DrugCoding_Save_then_DeleteAll_in_both_models()
        {
            // Both model variants write to DrugCodeMapping, so one clear serves them.
            Db.Clear("DrugCodeMapping");
            DrugCoding.Save(new List<DrugCoding> { new DrugCoding { Id = 7, IRCCode = "IRC1", ERXCode = "00042", FaName = "قرص" } });
            ServiceModels.DrugCoding.Save(new List<ServiceModels.DrugCoding> { new ServiceModels.DrugCoding { IRCCode = "IRC2" } });
            // "7|قرص" shows the explicit Id 7 from the object was stored as given and the Persian
            // name round-trips unchanged; the service row set only IRCCode.
            Assert.Equal("7|قرص", Db.Scalar("SELECT CONCAT_WS('|', Id, FaName) FROM DrugCodeMapping WHERE IRCCode = 'IRC1'"));
            // COUNT(*) comes back as a 64-bit integer, so the expected values are written as long.
            Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM DrugCodeMapping"));

            // One variant's DeleteAll empties the table, including the row the other variant
            // saved; the service variant is then checked the same way.
            DrugCoding.DeleteAll();
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM DrugCodeMapping"));
            ServiceModels.DrugCoding.Save(new List<ServiceModels.DrugCoding> { new ServiceModels.DrugCoding { IRCCode = "IRC3" } });
            ServiceModels.DrugCoding.DeleteAll();
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM DrugCodeMapping"));
        }

        [Fact]
        public void ReceivedPrescription_GetAllNotReceived_takes_the_five_oldest_NotApplied_rows()
        {
            Db.Clear("PISReceivedPrescription");
            // CreatedOn runs from 10 January (i = 0) down to 4 January (i = 6), so the five oldest
            // Status 0 rows are HID6 (4th) through HID2 (8th), expected oldest first.
            for (int i = 0; i < 7; i++)
                Db.Execute("INSERT INTO PISReceivedPrescription (Id, HID, Status, CreatedOn) VALUES (@p0, @p1, 0, @p2)", Guid.NewGuid(), "HID" + i, new DateTime(2024, 1, 10 - i));
            // This row is the oldest of all but has Status 1, so it must be left out; its presence
            // shows the selection filters on Status and not only on date.
            Db.Execute("INSERT INTO PISReceivedPrescription (Id, HID, Status, CreatedOn) VALUES (@p0, 'DONE', 1, '2020-01-01')", Guid.NewGuid());

            Assert.Equal(new[] { "HID6", "HID5", "HID4", "HID3", "HID2" }, PISReceivedPrescription.GetAllNotReceived().Select(r => r.HID));
        }

        [Fact]
        public void ReceivedPrescription_Save_stores_header_details_and_ingredients_together()
        {
            // QueueHid gives the Id of an existing header row, which Save then fills in.
            var id = FrontEnd.QueueHid("01X");
            new PISReceivedPrescription
            {
                Id = id,
                HID = "01X",
                Status = PISReceivedPrescription.ReceivedPrescriptionStatus.Received,
                FirstName = "علی",
                Details = new List<PISReceivedPrescriptionDetail>
                {
                    new PISReceivedPrescriptionDetail { Term = "a", Ingredients = new List<PISReceivedPrescriptionDetailIngredients> { new PISReceivedPrescriptionDetailIngredients { Term = "i", Amount = 2.5 } } },
                    new PISReceivedPrescriptionDetail { Term = "b" }
                }
            }.Save();

            // Status Received is stored as 1 and the Persian first name round-trips.
            Assert.Equal("1|علی", Db.Scalar("SELECT CONCAT_WS('|', Status, FirstName) FROM PISReceivedPrescription WHERE Id = @p0", id));
            // Both details are linked to the header; ORDER BY Term makes GROUP_CONCAT give "a,b"
            // whatever the insert order.
            Assert.Equal("a,b", Db.Scalar("SELECT GROUP_CONCAT(Term ORDER BY Term) FROM PISReceivedPrescriptionDetail WHERE PrescriptionId = @p0", id));
            // Only detail a has an ingredient, so the join yields one row, and the double 2.5 is
            // stored without rounding.
            Assert.Equal("a|i|2.5", Db.Scalar("SELECT CONCAT_WS('|', d.Term, i.Term, i.Amount) FROM PISReceivedPrescriptionDetail d JOIN PISReceivedPrescriptionDetailIngredients i ON i.PrescriptionDetailId = d.Id WHERE d.PrescriptionId = @p0", id));
        }

        [Fact]
        public void ReceivedPrescription_Save_stores_nothing_when_one_insert_fails()
        {
            var id = FrontEnd.QueueHid("01Y");
            // The second detail copies this detail's Id, so its insert is expected to fail after
            // the header and the first detail have been written.
            var detail = new PISReceivedPrescriptionDetail { Term = "a" };
            var prescription = new PISReceivedPrescription
            {
                Id = id,
                Status = PISReceivedPrescription.ReceivedPrescriptionStatus.Received,
                Details = new List<PISReceivedPrescriptionDetail> { detail, new PISReceivedPrescriptionDetail { Id = detail.Id, Term = "same key" } }
            };

            // Any exception type is accepted; what matters is what is left in the database.
            Assert.ThrowsAny<Exception>(() => prescription.Save());
            // The header still reads Status 0 and HID 01Y rather than Received, and no detail
            // remains, so the header change and the first detail insert were undone along with the
            // failing insert.
            Assert.Equal("0|01Y", Db.Scalar("SELECT CONCAT_WS('|', Status, HID) FROM PISReceivedPrescription WHERE Id = @p0", id));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM PISReceivedPrescriptionDetail WHERE PrescriptionId = @p0", id));
        }

        [Fact]
        public void SenderPrescription_GetAllUnsent_and_Update_of_the_row_with_its_result()
        {
            Db.Clear("PISSenderPrescription");
            // QueueSend(1) adds the row GetAllUnsent should return; the two rows inserted directly
            // with Status 1 and 2 must be skipped, so Single finds exactly one.
            var unsent = FrontEnd.QueueSend(1);
            Db.Execute("INSERT INTO PISSenderPrescription (Id, PrescriptionId, Status) VALUES (@p0, 2, 1), (@p1, 3, 2)", Guid.NewGuid(), Guid.NewGuid());

            var row = PISSenderPrescription.GetAllUnsent().Single();
            Assert.Equal(unsent, row.Id);
            row.Status = PISSenderPrescription.SenderPrescriptionStatus.Sent;
            row.SendDate = row.ResponseDate = new DateTime(2024, 2, 3, 4, 5, 6);
            // The send result's MessageUId and PatientUID are expected in columns of the same row
            // after Update.
            row.SendResult = new SendDispensedPrescriptionResult { Id = row.Id, MessageUId = "M1", PatientUID = "P1" };
            row.Update();

            // Sent is stored as 1, SendDate comes back in MariaDB's yyyy-MM-dd HH:mm:ss text form,
            // and the two values from SendResult follow.
            Assert.Equal("1|2024-02-03 04:05:06|M1|P1", Db.Scalar("SELECT CONCAT_WS('|', Status, SendDate, MessageUId, PatientUID) FROM PISSenderPrescription WHERE Id = @p0", unsent));
        }

        [Fact]
        public void ActivePrescriptionId_GetUnsent_gives_at_most_five_or_null_in_both_models()
        {
            Db.Clear("PISGetActivePrescriptionId");
            // With nothing queued both variants return null, not an empty list.
            Assert.Null(PISGetActivePrescriptionId.GetUnsent());
            Assert.Null(ServiceModels.PISGetActivePrescriptionId.GetUnsent());
            // Six are queued so that a cap of five is exercised.
            for (int i = 0; i < 6; i++)
                FrontEnd.QueueActiveId("code" + i);

            Assert.Equal(5, PISGetActivePrescriptionId.GetUnsent().Count);
            Assert.Equal(5, ServiceModels.PISGetActivePrescriptionId.GetUnsent().Count);
        }

        [Fact]
        public void ActivePrescriptionId_Update_and_several_details_inserted_at_once()
        {
            // Both tables are cleared so the checks below see only this test's rows.
            Db.Clear("PISGetActivePrescriptionId", "PISGetActivePrescriptionIdDetail");
            var first = FrontEnd.QueueActiveId("0012345678");
            var second = FrontEnd.QueueActiveId("0087654321");

            // Status Received with no ErrorMessage: CONCAT_WS skips NULL, so the check expects
            // just "1"; an empty string would give "1|".
            PISGetActivePrescriptionId.Update(new PISGetActivePrescriptionId { Id = first, Code = "0012345678", Status = GetPrescriptionType.Received });
            // ErrorForId is stored as 2 together with the Persian message.
            ServiceModels.PISGetActivePrescriptionId.Update(new ServiceModels.PISGetActivePrescriptionId { Id = second, Code = "0087654321", Status = GetPrescriptionType.ErrorForId, ErrorMessage = "یافت نشد" });
            // Two details go in through one call; the check orders by Id and expects H1 before H2,
            // so Ids must follow list order.
            PISGetActivePrescriptionIdDetail.Insert(new List<PISGetActivePrescriptionIdDetail>
            {
                new PISGetActivePrescriptionIdDetail { ActivePrescriptionId = first, HID = "H1", InsuranceCode = "1" },
                new PISGetActivePrescriptionIdDetail { ActivePrescriptionId = first, HID = "H2", InsuranceCode = "2" }
            });

            Assert.Equal("1", Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISGetActivePrescriptionId WHERE Id = @p0", first));
            Assert.Equal("2|یافت نشد", Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM PISGetActivePrescriptionId WHERE Id = @p0", second));
            Assert.Equal("H1:1,H2:2", Db.Scalar("SELECT GROUP_CONCAT(CONCAT(HID, ':', InsuranceCode) ORDER BY Id) FROM PISGetActivePrescriptionIdDetail WHERE ActivePrescriptionId = @p0", first));
        }

        [Fact]
        public void PyramidPrescription_GetPrescription_reads_the_header_and_all_its_lines_in_both_models()
        {
            Db.Clear("PISPyramidPrescription", "PISPyramidPrescriptionDetail");
            // Two prescriptions are dispensed so GetPrescription(501) must pick its own header and
            // lines, not 502's.
            FrontEnd.Dispense(501);
            FrontEnd.Dispense(502);

            var prescription = PISPyramidPrescription.GetPrescription(501);
            Assert.Equal("علی رضایی", prescription.FullName);
            // Detail Ids are decimals; 501's three lines are expected as 5010, 5011 and 5012 in
            // that order.
            Assert.Equal(new[] { 5010m, 5011m, 5012m }, prescription.PrescriptionDetails.Select(d => d.Id));
            // The service variant carries the parent link: the third line's ParentId points to
            // 5011.
            Assert.Equal(5011m, ServiceModels.PISPyramidPrescription.GetPrescription(501).PrescriptionDetails[2].ParentId);
            // An unknown number throws InvalidOperationException in both variants rather than
            // returning null.
            Assert.Throws<InvalidOperationException>(() => PISPyramidPrescription.GetPrescription(999));
            Assert.Throws<InvalidOperationException>(() => ServiceModels.PISPyramidPrescription.GetPrescription(999));
        }
    }
}
