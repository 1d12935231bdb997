/*
 * Builds the dispensed-prescription message object for one prescription by calling the stored
 * procedure sp_HIX_GetPrescriptionByID and mapping its rows onto the HIX model classes. The first
 * result table supplies one header row, which fills the admission, insurance, patient, pharmacy,
 * cost and prescription-date sections. Each row of the second table becomes one medication entry.
 * Fixed values fill the sender block, flags such as hasAttendant and haveSupplementaryInsurance,
 * several zero cost amounts, and one combinational-medication entry and one medical-equipment
 * entry. Every date is written as year-month-day text tagged as Gregorian, and every money amount
 * is tagged IRR.
 */
using ElvoNex.Pharmacy.Models;
using ElvoNex.Pharmacy.Models.Enum;
using SSM.DatabaseManager;
using System.Data.SqlClient;
using System.Linq;

namespace ElvoNex.Pharmacy.Service.Models
{
    /// <summary>
    /// Generate model from prescription
    /// </summary>
    public class HIXModelGenerator
    {
        /// <summary>
        /// Schema agency labels attached to Identifier objects. IRIMC tags the medical council
        /// codes of the attending doctor and the technical director. NOCR tags the patient,
        /// attendant, founder and dispenser identifiers. FDO tags the pharmacy code and each
        /// national drug code.
        /// </summary>
        static string IRIMC = "irimc.org";
        static string NOCR = "NOCR.ir";
        static string FDO = "FDO.ir";

        /// <summary>
        /// generate message model from prescription tables
        /// </summary>
        /// <param name="prescriptionId">prescription id</param>
        /// <param name="senderId">sender id</param>
        /// <returns>message model</returns>
        public static HIXDispensedPrescription generateModel(long prescriptionId,string senderId)
        {
            // Returns null when the procedure finds no header row, so callers must check the
            // result before sending it. Otherwise every section of the returned object is set,
            // with one medication entry per detail row. The pharmacy code comes from senderId, not
            // from the database.
            var model = new HIXDispensedPrescription();

            // The procedure's results are read as two tables. Index 0 holds the header rows and
            // index 1 holds the detail rows, and ToEntity turns each into HIXPrescriptionHeader
            // and HIXPrescriptionDetail objects.
            var dataTables = Transactions.Current.Fetch("sp_HIX_GetPrescriptionByID", System.Data.CommandType.StoredProcedure, 2
                , new SqlParameter("@PrescriptionId", prescriptionId)).ToArray();

            HIXPrescriptionHeader prescriptionHeader;
            HIXPrescriptionDetail[] prescriptionDetail;

            // Only the header table is checked. When it has rows, the first one is used and any
            // further rows are ignored. An empty detail table simply yields an empty
            // medicationsInfo list.
            if (dataTables[0].Rows.Count > 0)
            {
                prescriptionHeader = dataTables[0].ToEntity<HIXPrescriptionHeader>().First();
                prescriptionDetail = dataTables[1].ToEntity<HIXPrescriptionDetail>().ToArray();
            }
            else
                return null;

            // The sender block is filled with fixed provider name, version and user text, not with
            // data from the prescription.
            model.originVo = new HIXOriginVo();
            model.originVo.providerName = "Elvonex CO.";
            model.originVo.providerSoftwareVersion = "Ver : 1/0/0";
            model.originVo.providerSoftwareUser = "Default User";

            model.admissionInfo = new HIXAdmissionInfo();
            model.admissionInfo.admissionDate = new Date();
            // Dates use the custom format yyyy-MM-dd, which gives a zero-padded year, month and
            // day separated by hyphens. They are tagged GREGORIAN so the receiver reads them in
            // that calendar, and the same pattern repeats for every Date below.
            model.admissionInfo.admissionDate.dateContent = prescriptionHeader.AdmissionDate.ToString("yyyy-MM-dd");
            model.admissionInfo.admissionDate.dateCalendarType = CalendarType.GREGORIAN;
            // admissionType 1 and organizationType 4 are fixed codes sent with every prescription.
            model.admissionInfo.admissionType = 1;
            model.admissionInfo.healthCenterInfo = new HealthCenterInfo();
            model.admissionInfo.healthCenterInfo.organizationType = 4;
            model.admissionInfo.healthCenterInfo.attendingDoctorInfo = new DoctorInfo();
            model.admissionInfo.healthCenterInfo.attendingDoctorInfo.medicalCouncilCode = new Identifier();
            // The attending doctor is identified by the header's medical council code under the
            // IRIMC agency. The speciality is passed through as the header's int value.
            model.admissionInfo.healthCenterInfo.attendingDoctorInfo.medicalCouncilCode.content = prescriptionHeader.AttendingDoctorInfoMedicalCouncilCode;
            model.admissionInfo.healthCenterInfo.attendingDoctorInfo.medicalCouncilCode.schemaAgency = IRIMC;
            model.admissionInfo.healthCenterInfo.attendingDoctorInfo.speciality = prescriptionHeader.AttendingDoctorInfoSpeciality;

            model.insuranceInfo = new ElvoNex.Pharmacy.Models.HIXInsuranceInfo();
            model.insuranceInfo.insuranceNumber = new Identifier();
            model.insuranceInfo.insuranceNumber.content = prescriptionHeader.InsuranceNumber;
            // The insurance number carries an empty schema agency, unlike the other identifiers,
            // which use one of the three class constants.
            model.insuranceInfo.insuranceNumber.schemaAgency = "";
            model.insuranceInfo.insuranceBookletExpirationDate = new Date();
            model.insuranceInfo.insuranceBookletExpirationDate.dateContent = prescriptionHeader.InsuranceBookletExpirationDate.ToString("yyyy-MM-dd");
            model.insuranceInfo.insuranceBookletExpirationDate.dateCalendarType = CalendarType.GREGORIAN;
            model.insuranceInfo.insuranceBookletPageNumber = prescriptionHeader.InsuranceBookletPageNumber;
            model.insuranceInfo.insuranceOrganizationCode = prescriptionHeader.InsuranceOrganizationCode;
            // Supplementary insurance is always reported as absent. The per-item
            // supplementaryContribution below is likewise set to zero.
            model.insuranceInfo.haveSupplementaryInsurance = false;

            model.patientInfo = new HIXPatientInfo();
            model.patientInfo.fullName = new Name();
            model.patientInfo.fullName.content = prescriptionHeader.PatientInfoFullName;
            model.patientInfo.fullName.languageCode = Language.per;
            model.patientInfo.patientId = new Identifier();
            model.patientInfo.patientId.content = prescriptionHeader.PatientInfoPatientId;
            model.patientInfo.patientId.schemaAgency = NOCR;
            model.patientInfo.birthDate = new Date();
            model.patientInfo.birthDate.dateContent = prescriptionHeader.PatientInfoBirthDate.ToString("yyyy-MM-dd");
            model.patientInfo.birthDate.dateCalendarType = CalendarType.GREGORIAN;
            model.patientInfo.mobilePhoneNumber = prescriptionHeader.PatientInfoMobielNumber;
            // Gender is copied as the same Gender type read from the header, so no conversion
            // happens here.
            model.patientInfo.gender = prescriptionHeader.PatientInfoGenderGender;
            // hasAttendant is false, yet fullNameOfAttendant and attendantId are still created,
            // with empty content and the NOCR agency.
            model.patientInfo.hasAttendant = false;
            model.patientInfo.fullNameOfAttendant = new Name();
            model.patientInfo.fullNameOfAttendant.content = "";
            model.patientInfo.fullNameOfAttendant.languageCode = Language.per;
            model.patientInfo.attendantId = new Identifier();
            model.patientInfo.attendantId.content = "";
            model.patientInfo.attendantId.schemaAgency = NOCR;

            model.pharmacyInfo = new HIXPharmacyInfo();
            model.pharmacyInfo.pharmacyCode = new Identifier();
            // The pharmacy code is the caller's senderId, tagged with the FDO agency.
            model.pharmacyInfo.pharmacyCode.content = senderId;
            model.pharmacyInfo.pharmacyCode.schemaAgency = FDO;
            model.pharmacyInfo.technicalDirectorInfo = new TechnicalDirectorInfo();
            model.pharmacyInfo.technicalDirectorInfo.tMedicalCouncilCode = new Identifier();
            // The technical director's council code uses IRIMC, while the founder and dispenser
            // identifiers below use NOCR.
            model.pharmacyInfo.technicalDirectorInfo.tMedicalCouncilCode.content = prescriptionHeader.TMedicalCouncilCode;
            model.pharmacyInfo.technicalDirectorInfo.tMedicalCouncilCode.schemaAgency = IRIMC;
            // hasDeputy is false and deputy is never assigned here.
            model.pharmacyInfo.technicalDirectorInfo.hasDeputy = false;
            model.pharmacyInfo.pharmacistFounderInfo = new Identifier();
            model.pharmacyInfo.pharmacistFounderInfo.content = prescriptionHeader.PharmacyInfoPharmacistFounderInfo;
            model.pharmacyInfo.pharmacistFounderInfo.schemaAgency = NOCR;
            model.pharmacyInfo.dispenserInfo = new Identifier();
            model.pharmacyInfo.dispenserInfo.content = prescriptionHeader.PharmacyInfoDispenserInfo;
            model.pharmacyInfo.dispenserInfo.schemaAgency = NOCR;


            // Header costs are decimal and are cast to float for each Amount. Tax, subsidy,
            // internetConfirmation and the other-expense cost are fixed at zero, and every amount
            // is tagged IRR.
            model.prescriptionCostInfo = new HIXPrescriptionCostInfo();
            model.prescriptionCostInfo.totalCost = new Amount();
            model.prescriptionCostInfo.totalCost.content = (float)prescriptionHeader.PrescriptionCostInfoTotalCost;
            model.prescriptionCostInfo.totalCost.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.technicalCost = new Amount();
            model.prescriptionCostInfo.technicalCost.content = (float)prescriptionHeader.PrescriptionCostInfoTechnicalCost;
            model.prescriptionCostInfo.technicalCost.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.discount = new Amount();
            model.prescriptionCostInfo.discount.content = (float)prescriptionHeader.PrescriptionCostInfoDiscount;
            model.prescriptionCostInfo.discount.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.otherExpense = new OtherExpense();
            model.prescriptionCostInfo.otherExpense.costOfMedicalExpenses = new Amount();
            model.prescriptionCostInfo.otherExpense.costOfMedicalExpenses.content = 0;
            model.prescriptionCostInfo.otherExpense.costOfMedicalExpenses.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.otherExpense.titleOfMedicalExpenses = new Text();
            // The other-expense title is a fixed Persian text paired with a zero cost.
            model.prescriptionCostInfo.otherExpense.titleOfMedicalExpenses.content = "بسته بندی";
            model.prescriptionCostInfo.otherExpense.titleOfMedicalExpenses.languageCode = Language.per;
            model.prescriptionCostInfo.tax = new Amount();
            model.prescriptionCostInfo.tax.content = 0;
            model.prescriptionCostInfo.tax.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.payableByPatient = new Amount();
            model.prescriptionCostInfo.payableByPatient.content = (float)prescriptionHeader.PrescriptionCostInfoPayableByPatient;
            model.prescriptionCostInfo.payableByPatient.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.automation = new Amount();
            model.prescriptionCostInfo.automation.content = (float)prescriptionHeader.PrescriptionCostInfoAutomation;
            model.prescriptionCostInfo.automation.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.subsidy = new Amount();
            model.prescriptionCostInfo.subsidy.content = 0;
            model.prescriptionCostInfo.subsidy.currencyCode = Currency.IRR;
            model.prescriptionCostInfo.internetConfirmation = new Amount();
            model.prescriptionCostInfo.internetConfirmation.content = 0;
            model.prescriptionCostInfo.internetConfirmation.currencyCode = Currency.IRR;

            // One HIXMedicationInfo is built per detail row, in the order the rows come back from
            // the procedure.
            model.medicationsInfo = new System.Collections.Generic.List<HIXMedicationInfo>();

            for (int i = 0; i < prescriptionDetail.Length; i++)
            {
                // Each item is reported twice: as the accepted item with its generic code, and as
                // the checked-out item with its national drug code, delivery date and costs. Both
                // parts share the row's FrequencyUsageContent and its delivered count, which is
                // cast from double to float with unit U.
                HIXMedicationInfo medicationInfo = new HIXMedicationInfo();
                medicationInfo.acceptedMedicationItemInfo = new AcceptedMedicationItemInfo();
                medicationInfo.acceptedMedicationItemInfo.genericCode = new Identifier();
                medicationInfo.acceptedMedicationItemInfo.genericCode.content = prescriptionDetail[i].AcceptedMedicationItemInfoGenericCode;
                medicationInfo.acceptedMedicationItemInfo.genericCode.schemaAgency = "Generic Code";
                medicationInfo.acceptedMedicationItemInfo.frequencyUsage = new Text();
                medicationInfo.acceptedMedicationItemInfo.frequencyUsage.content = prescriptionDetail[i].FrequencyUsageContent;
                medicationInfo.acceptedMedicationItemInfo.frequencyUsage.languageCode = Language.per;
                medicationInfo.acceptedMedicationItemInfo.medicationCount = new Quantity();
                medicationInfo.acceptedMedicationItemInfo.medicationCount.content = (float)prescriptionDetail[i].AcceptedMedicationItemInfoDeliveredMedicationCount;
                medicationInfo.acceptedMedicationItemInfo.medicationCount.unitCode = UnitCode.U;

                medicationInfo.checkedOutMedicationItemInfo = new CheckedOutMedicationItemInfo();
                medicationInfo.checkedOutMedicationItemInfo.nationalDrugCode = new Identifier();
                medicationInfo.checkedOutMedicationItemInfo.nationalDrugCode.content = prescriptionDetail[i].CheckedOutMedicationItemInfoNationalDrugCode;
                medicationInfo.checkedOutMedicationItemInfo.nationalDrugCode.schemaAgency = FDO;
                medicationInfo.checkedOutMedicationItemInfo.frequencyUsage = new Text();
                medicationInfo.checkedOutMedicationItemInfo.frequencyUsage.content = prescriptionDetail[i].FrequencyUsageContent;
                medicationInfo.checkedOutMedicationItemInfo.frequencyUsage.languageCode = Language.per;
                medicationInfo.checkedOutMedicationItemInfo.deliveredMedicationCount = new Quantity();
                medicationInfo.checkedOutMedicationItemInfo.deliveredMedicationCount.content = (float)prescriptionDetail[i].AcceptedMedicationItemInfoDeliveredMedicationCount;
                medicationInfo.checkedOutMedicationItemInfo.deliveredMedicationCount.unitCode = UnitCode.U;
                medicationInfo.checkedOutMedicationItemInfo.medicationDeliverDate = new Date();
                medicationInfo.checkedOutMedicationItemInfo.medicationDeliverDate.dateContent = prescriptionDetail[i].CheckedOutMedicationItemInfoMedicationDeliverDate.ToString("yyyy-MM-dd");
                medicationInfo.checkedOutMedicationItemInfo.medicationDeliverDate.dateCalendarType = CalendarType.GREGORIAN;
                // Per-item costs map one to one from the detail row, except
                // supplementaryContribution. That field is fixed at zero, consistent with
                // haveSupplementaryInsurance being false.
                medicationInfo.checkedOutMedicationItemInfo.costs = new CheckedOutMedicationCosts();
                medicationInfo.checkedOutMedicationItemInfo.costs.totalCost = new Amount();
                medicationInfo.checkedOutMedicationItemInfo.costs.totalCost.content = (float)prescriptionDetail[i].CostsTotalCost;
                medicationInfo.checkedOutMedicationItemInfo.costs.totalCost.currencyCode = Currency.IRR;
                medicationInfo.checkedOutMedicationItemInfo.costs.insuranceContribution = new Amount();
                medicationInfo.checkedOutMedicationItemInfo.costs.insuranceContribution.content = (float)prescriptionDetail[i].CostsInsuranceContribution;
                medicationInfo.checkedOutMedicationItemInfo.costs.insuranceContribution.currencyCode = Currency.IRR;
                medicationInfo.checkedOutMedicationItemInfo.costs.patientContribution = new Amount();
                medicationInfo.checkedOutMedicationItemInfo.costs.patientContribution.content = (float)prescriptionDetail[i].CostsPatientContribution;
                medicationInfo.checkedOutMedicationItemInfo.costs.patientContribution.currencyCode = Currency.IRR;
                medicationInfo.checkedOutMedicationItemInfo.costs.differenceOfInsuranceCoverAndPrice = new Amount();
                medicationInfo.checkedOutMedicationItemInfo.costs.differenceOfInsuranceCoverAndPrice.content = (float)prescriptionDetail[i].CostsDifferenceOfInsuranceCoverAndPrice;
                medicationInfo.checkedOutMedicationItemInfo.costs.differenceOfInsuranceCoverAndPrice.currencyCode = Currency.IRR;
                medicationInfo.checkedOutMedicationItemInfo.costs.supplementaryContribution = new Amount();
                medicationInfo.checkedOutMedicationItemInfo.costs.supplementaryContribution.content = 0;
                medicationInfo.checkedOutMedicationItemInfo.costs.supplementaryContribution.currencyCode = Currency.IRR;
                medicationInfo.checkedOutMedicationItemInfo.costs.payableByPatient = new Amount();
                medicationInfo.checkedOutMedicationItemInfo.costs.payableByPatient.content = (float)prescriptionDetail[i].CostsPayableByPatient;
                medicationInfo.checkedOutMedicationItemInfo.costs.payableByPatient.currencyCode = Currency.IRR;

                model.medicationsInfo.Add(medicationInfo);
            }

            // The combinational medications list always holds exactly one entry built from
            // constants: one ingredient with an empty name and zero amount, an empty container
            // name and a zero wage. Nothing from the database feeds it.
            model.combinationalMedicationsInfo = new System.Collections.Generic.List<HIXCombinationalMedicationInfo>();

            HIXCombinationalMedicationInfo combinationalMedicationInfo = new HIXCombinationalMedicationInfo();
            combinationalMedicationInfo.ingredientsInfo = new System.Collections.Generic.List<IngredientInfo>();
            IngredientInfo ingredientInfo = new IngredientInfo();
            ingredientInfo.ingredientName = new Name();
            ingredientInfo.ingredientName.content = "";
            ingredientInfo.ingredientName.languageCode = Language.per;
            ingredientInfo.ingredientAmount = new Quantity();
            ingredientInfo.ingredientAmount.content = 0;
            ingredientInfo.ingredientAmount.unitCode = UnitCode.U;
            combinationalMedicationInfo.ingredientsInfo.Add(ingredientInfo);
            combinationalMedicationInfo.containerInfo = new Name();
            combinationalMedicationInfo.containerInfo.content = "";
            combinationalMedicationInfo.containerInfo.languageCode = Language.per;
            combinationalMedicationInfo.wageInfo = new Amount();
            combinationalMedicationInfo.wageInfo.content = 0;
            combinationalMedicationInfo.wageInfo.currencyCode = Currency.IRR;
            model.combinationalMedicationsInfo.Add(combinationalMedicationInfo);

            // The equipment list likewise always holds one entry, with an empty product name and
            // model and a zero size.
            model.medicalEquipmentsInfo = new System.Collections.Generic.List<HIXMedicalEquipmentInfo>();

            HIXMedicalEquipmentInfo medicalEquipmentInfo = new HIXMedicalEquipmentInfo();
            medicalEquipmentInfo.productName = new Name();
            medicalEquipmentInfo.productName.content = "";
            medicalEquipmentInfo.productName.languageCode = Language.per;
            medicalEquipmentInfo.productModel = new Name();
            medicalEquipmentInfo.productModel.content = "";
            medicalEquipmentInfo.productModel.languageCode = Language.per;
            medicalEquipmentInfo.productSize = new Quantity();
            medicalEquipmentInfo.productSize.content = 0;
            medicalEquipmentInfo.productSize.unitCode = UnitCode.U;
            model.medicalEquipmentsInfo.Add(medicalEquipmentInfo);

            model.prescriptionDate = new Date();
            // The prescription date comes from the header's DispensedPrescriptionPrescriptionDate
            // column, and therapyDuration is fixed at zero.
            model.prescriptionDate.dateContent = prescriptionHeader.DispensedPrescriptionPrescriptionDate.ToString("yyyy-MM-dd");
            model.prescriptionDate.dateCalendarType = CalendarType.GREGORIAN;
            model.therapyDuration = 0;

            return model;
        }
    }
}
