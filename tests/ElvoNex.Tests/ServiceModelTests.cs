/*
 * Exercises the service's model classes directly against the MariaDB test database, one table
 * group per test. Each test empties or seeds its tables with raw SQL through Db, calls the model's
 * static or instance data-access method, then reads the stored row back with CONCAT_WS so several
 * columns compare as one string. CONCAT_WS skips NULL columns, so an expected string lists only
 * the non-null values in column order. The tests share one database, so each clears the tables it
 * reads instead of relying on test order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Pharmacy.Service.ElvoNexSync;
using ElvoNex.Pharmacy.Service.Models;
using Xunit;

namespace ElvoNex.Tests
{
    /// <summary>
    /// 002's data-access calls against MariaDB.
    /// </summary>
    public class ServiceModelTests
    {
        [Fact]
        public void HIXModelGenerator_builds_the_dispensed_message_from_the_procedure()
        {
            // Both tables are emptied so the generator sees only the header and the two detail
            // rows inserted below.
            Db.Clear("HIX_PrescriptionHeader", "HIX_PrescriptionDetail");
            Db.Execute("INSERT INTO HIX_PrescriptionHeader (PrescriptionId, AdmissionDate, InsuranceNumber, InsuranceBookletExpirationDate, PatientInfoFullName, PatientInfoPatientId, PatientInfoBirthDate, PatientInfoGenderGender, PharmacyInfoPharmacyCode, PrescriptionCostInfoTotalCost, DispensedPrescriptionPrescriptionDate, InsuranceOrganizationCode) " +
                       "VALUES (7, '2023-07-31 10:20:30', 'INS-1', '2024-03-19', 'علی رضایی', '0012345678', '1981-04-04', 1, 'NOT-SENT', 120000, '2023-07-30', 3)");
            Db.Execute("INSERT INTO HIX_PrescriptionDetail (PrescriptionId, CheckedOutMedicationItemInfoNationalDrugCode, AcceptedMedicationItemInfoDeliveredMedicationCount, CheckedOutMedicationItemInfoMedicationDeliverDate, CostsTotalCost) " +
                       "VALUES (7, 'IRC1', 2, '2023-08-01', 5000), (7, 'IRC2', 1, '2023-08-01', 7000)");

            // Prescription 7 matches the seeded header; the second argument is the pharmacy code
            // placed into the message.
            var message = HIXModelGenerator.generateModel(7, "PH-9");

            // The header's AdmissionDate includes 10:20:30, yet the message carries only the date
            // part.
            Assert.Equal("2023-07-31", message.admissionInfo.admissionDate.dateContent);
            Assert.Equal("2024-03-19", message.insuranceInfo.insuranceBookletExpirationDate.dateContent);
            Assert.Equal("2023-07-30", message.prescriptionDate.dateContent);
            Assert.Equal("علی رضایی", message.patientInfo.fullName.content);
            Assert.Equal(3, message.insuranceInfo.insuranceOrganizationCode);
            // The pharmacy code comes from the argument, not from the header's
            // PharmacyInfoPharmacyCode column, which holds NOT-SENT.
            Assert.Equal("PH-9", message.pharmacyInfo.pharmacyCode.content);
            Assert.Equal(120000f, message.prescriptionCostInfo.totalCost.content);
            // One medication entry per detail row, in insertion order, each pairing the drug code
            // with its delivery date; the detail costs are not checked.
            Assert.Equal(new[] { "IRC1:2023-08-01", "IRC2:2023-08-01" }, message.medicationsInfo.Select(m => m.checkedOutMedicationItemInfo.nationalDrugCode.content + ":" + m.checkedOutMedicationItemInfo.medicationDeliverDate.dateContent));
            // No header row has PrescriptionId 8, and the generator then returns null rather than
            // throwing.
            Assert.Null(HIXModelGenerator.generateModel(8, "PH-9"));
        }

        [Fact]
        public void HIXPrescription_Update_writes_the_row_its_result_and_payload()
        {
            Db.Clear("HIX_Prescriptions");
            // Seeds the row Update is expected to change; its Status 0 is replaced by 2 below.
            Db.Execute("INSERT INTO HIX_Prescriptions (ItemId, PrescriptionId, Status) VALUES (5, 7, 0)");

            new HIXPrescription
            {
                ItemId = 5,
                Status = (PrescriptionStatus)2,
                ResultDate = new DateTime(2024, 1, 2),
                Result = new HIXResult { ItemId = 5, PayloadClass = "Ack", Type = (ResultType)1, ConversationId = "C1", Payload = new Payload { ItemId = 5, Id = "P1", ExceptionCode = "E0" } }
            }.Update();

            // Status, ResultDate and every result and payload field land in this one
            // HIX_Prescriptions row, so the result and payload are flattened into the
            // prescription's own columns.
            Assert.Equal("2|2024-01-02 00:00:00|Ack|1|C1|P1|E0", Db.Scalar("SELECT CONCAT_WS('|', Status, ResultDate, PayloadClass, Type, ConversationId, Id, ExceptionCode) FROM HIX_Prescriptions WHERE ItemId = 5"));
        }

        [Fact]
        public void ElvoNexNotify_queue_inserts_its_content_and_keeps_ParentId_on_update()
        {
            Db.Clear("ElvoNexNotify");
            // On an empty table GetLastId gives 0.
            Assert.Equal(0, ElvoNexNotify.GetLastId());
            // Only this notification has both Type SendToElvoNex and Status Wait; it also fills
            // every optional field so their storage can be read back.
            var waiting = new ElvoNexNotify { Id = Guid.NewGuid(), ElvonexNotifyId = 12, Type = NotifyType.SendToElvoNex, Status = NotifyStatus.Wait, Title = "t", Text = "x", CreatedOn = new DateTime(2024, 1, 2, 3, 4, 5), ReceivedOn = new DateTime(2024, 1, 3), ParentId = Guid.NewGuid() };
            ElvoNexNotify.SaveAll(new List<ElvoNexNotify>
            {
                waiting,
                new ElvoNexNotify { Id = Guid.NewGuid(), ElvonexNotifyId = 30, Type = NotifyType.SendToElvoNex, Status = (NotifyStatus)1 },
                new ElvoNexNotify { Id = Guid.NewGuid(), ElvonexNotifyId = 4, Type = (NotifyType)1, Status = NotifyStatus.Wait }
            });

            // GetLastId gives the largest ElvonexNotifyId among the three saved rows: 30, ahead of
            // 12 and 4, even though that row is not waiting.
            Assert.Equal(30, ElvoNexNotify.GetLastId());
            // Dates keep their seconds; @p0 is the Guid, which Db sends as text.
            Assert.Equal("t|x|2024-01-02 03:04:05|2024-01-03 00:00:00", Db.Scalar("SELECT CONCAT_WS('|', Title, Text, CreatedOn, ReceivedOn) FROM ElvoNexNotify WHERE Id = @p0", waiting.Id));
            // Single proves both filters: the row with ElvonexNotifyId 30 differs only in status
            // and the one with 4 only in type, so neither is returned.
            var unsent = ElvoNexNotify.GetUnsendList().Single();
            Assert.Equal(waiting.Id, unsent.Id);

            unsent.Title = "عنوان";
            unsent.ParentId = Guid.NewGuid();
            unsent.CreatedOn = unsent.ReceivedOn = new DateTime(2024, 1, 1);
            ElvoNexNotify.UpdateAll(new List<ElvoNexNotify> { unsent });
            // Title takes the new value while ParentId still holds the one first saved, so
            // UpdateAll writes Title but leaves ParentId as stored; the changed dates are not
            // checked.
            Assert.Equal("عنوان|" + waiting.ParentId, Db.Scalar("SELECT CONCAT_WS('|', Title, ParentId) FROM ElvoNexNotify WHERE Id = @p0", waiting.Id));
        }

        [Fact]
        public void DrugPrices_Save_returns_the_ids_and_DeleteOneOrgDrugPrices_removes_one_insurer()
        {
            Db.Clear("DrugPrices");
            var prices = new List<DrugPrices>
            {
                new DrugPrices { DrugCode = "D1", InsuranceOrgCode = 1, Price = 1500.5m, Condition = "شرط" },
                new DrugPrices { DrugCode = "D2", InsuranceOrgCode = 2 }
            };
            // Save assigns each inserted row's Id back onto its object, increasing in list order.
            DrugPrices.Save(prices);

            Assert.True(prices[0].Id > 0 && prices[1].Id > prices[0].Id);
            // Price 1500.5 comes back as 1500.50, so the column keeps two decimal places;
            // Condition needs backticks because it is a reserved word in MySQL.
            Assert.Equal("1500.50|شرط", Db.Scalar("SELECT CONCAT_WS('|', Price, `Condition`) FROM DrugPrices WHERE Id = @p0", prices[0].Id));
            // Deletes the rows with InsuranceOrgCode 1, leaving only D2.
            DrugPrices.DeleteOneOrgDrugPrices(1);
            Assert.Equal("D2", Db.Scalar("SELECT GROUP_CONCAT(DrugCode) FROM DrugPrices"));
        }

        [Fact]
        public void DrugPriceDescriptions_Get_is_null_for_an_insurer_without_notes()
        {
            // Delete without arguments empties the descriptions of every insurer.
            DrugPriceDescriptions.Delete();
            // Get answers null, not an empty list, when the insurer has no rows.
            Assert.Null(DrugPriceDescriptions.Get(1));
            DrugPriceDescriptions.Save(new List<DrugPriceDescriptions>
            {
                new DrugPriceDescriptions { InsuranceOrgCode = 1, Description = "توضیح" },
                new DrugPriceDescriptions { InsuranceOrgCode = 2, Description = "x" }
            });

            // Get filters by insurer code, so code 1 yields only its own description.
            Assert.Equal("توضیح", DrugPriceDescriptions.Get(1).Single().Description);
            DrugPriceDescriptions.Delete();
            // Code 2 had a row before this Delete, so null here shows every insurer's rows were
            // removed.
            Assert.Null(DrugPriceDescriptions.Get(2));
        }

        [Fact]
        public void InsuranceOrganizations_are_kept_by_organization_code()
        {
            InsuranceOrganizations.Delete();
            // Id serves as the organization code that GetByCode looks up.
            InsuranceOrganizations.Save(new List<InsuranceOrganizations> { new InsuranceOrganizations { Id = 1, Name = "تامین" }, new InsuranceOrganizations { Id = 2, Name = "سلامت" } });

            var organization = InsuranceOrganizations.GetByCode(2);
            Assert.Equal("سلامت", organization.Name);
            organization.LastUpdate = new DateTime(2024, 5, 1);
            // Update persists the changed LastUpdate for this one organization.
            organization.Update();
            var all = InsuranceOrganizations.Get();
            all.Where(o => o.Id == 1).Single().Name += "*";
            // UpdateAll writes the whole list back, carrying the renamed organization 1.
            InsuranceOrganizations.UpdateAll(all);

            Assert.Equal(new DateTime(2024, 5, 1), InsuranceOrganizations.GetByCode(2).LastUpdate);
            Assert.Equal("تامین*", InsuranceOrganizations.GetByCode(1).Name);
            // A code with no row throws InvalidOperationException rather than returning null.
            Assert.Throws<InvalidOperationException>(() => InsuranceOrganizations.GetByCode(3));
        }

        [Fact]
        public void IranInsurance_drugs_contracts_and_prescriptions()
        {
            Db.Clear("IRI_Drugs", "IRI_InsuredContracts", "IRI_Prescriptions");
            IranInsuranceDrug.Save(new List<IranInsuranceDrug> { new IranInsuranceDrug { Code = "D1", Name = "دارو", IsActive = true } });
            var drug = IranInsuranceDrug.Get().Single();
            Assert.True(drug.IsActive);
            drug.IsActive = false;
            // Update takes a list and writes the changed IsActive flag.
            IranInsuranceDrug.Update(new List<IranInsuranceDrug> { drug });
            Assert.False(IranInsuranceDrug.Get().Single().IsActive);

            var contract = new IranInsuranceInsuredContract { NationalCode = "0012345678", InsuredPersonId = 99, HealthContrctNumber = "H1", FranchisePercent = 30 };
            // Save inserts the contract and sets its Id from the new row.
            contract.Save();
            Assert.True(contract.Id > 0);
            Assert.Equal("0012345678|30", Db.Scalar("SELECT CONCAT_WS('|', NationalCode, InsuredPersonId, HealthContrctNumber, FranchisePercent) FROM IRI_InsuredContracts WHERE Id = @p0", contract.Id));
            contract.Delete();
            // COUNT(*) comes back from MySqlConnector as a long, hence 0L.
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM IRI_InsuredContracts"));

            // The raw insert gives Update an existing row with Id 4 to change.
            Db.Execute("INSERT INTO IRI_Prescriptions (Id, NationalCode, Status) VALUES (4, '0012345678', 0)");
            // Update writes both the status and the error message of the row with Id 4.
            new IranInsurancePrescription { Id = 4, NationalCode = "0012345678", Status = (IranInsurancePrescriptionStatus)2, ErrorMessage = "رد شد" }.Update();
            Assert.Equal("2|رد شد", Db.Scalar("SELECT CONCAT_WS('|', Status, ErrorMessage) FROM IRI_Prescriptions WHERE Id = 4"));
        }

        [Fact]
        public void SalamatInsurancePrescriptions_Update_writes_nothing()
        {
            Db.Clear("HIO_Prescriptions");
            Db.Execute("INSERT INTO HIO_Prescriptions (Id, PrescriptionId, ErrorMessage) VALUES (3, 7, 'old')");

            // Both PrescriptionId and ErrorMessage differ from the stored row, so any write would
            // show in the check below.
            new SalamatInsurancePrescriptions { Id = 3, PrescriptionId = 8, ErrorMessage = "new" }.Update();

            // The row still reads 7 and old, pinning that this Update leaves the table unchanged.
            Assert.Equal("7|old", Db.Scalar("SELECT CONCAT_WS('|', PrescriptionId, ErrorMessage) FROM HIO_Prescriptions WHERE Id = 3"));
        }
    }
}
