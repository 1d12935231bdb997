-- Schema of the ElvoNex pharmacy service's database, for MariaDB (standing in for SQL Server).
-- Safe to load again: tables are created when missing, procedures replaced.

CREATE TABLE IF NOT EXISTS GeneralSetting (
  Parameter VARCHAR(100) NOT NULL PRIMARY KEY,
  Value VARCHAR(1000) NULL
);

CREATE TABLE IF NOT EXISTS DrugCodeMapping (
  Id INT NULL, IRCCode VARCHAR(50) NOT NULL PRIMARY KEY, GTINCode VARCHAR(50), GenericCode VARCHAR(50),
  ATCCode VARCHAR(50), ERXCode VARCHAR(50), GenericName VARCHAR(500), EnName VARCHAR(500), FaName VARCHAR(500),
  ProduceCompanyId VARCHAR(50), Scope VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS MedicationTerminology (
  Code VARCHAR(50) NOT NULL, Alias VARCHAR(255), Term VARCHAR(255), PersianMeaning VARCHAR(255),
  Type INT NOT NULL, TerminologyId VARCHAR(100),
  PRIMARY KEY (Code, Type)
);

-- Queues the pharmacy front-end fills.
CREATE TABLE IF NOT EXISTS PISReceivedPrescription (
  Id CHAR(36) NOT NULL PRIMARY KEY, HID VARCHAR(50), Status INT NOT NULL DEFAULT 0,
  AdmissionDate DATETIME NULL, AdmissionTypeCode VARCHAR(50), InsurerCode VARCHAR(50), InsurerName VARCHAR(255),
  InsuranceBoxCode VARCHAR(50), InsuranceBoxName VARCHAR(255), InsuranceExpirationDate DATETIME NULL,
  InsuredNumber VARCHAR(50), NationalCode VARCHAR(50), NationalityCode VARCHAR(50), FirstName VARCHAR(255),
  LastName VARCHAR(255), FatherName VARCHAR(255), BirthDate DATETIME NULL, MobileNumber VARCHAR(50),
  HomeTel VARCHAR(50), IDCardNumber VARCHAR(50), GenderCode SMALLINT NULL, IssueDate DATETIME NULL,
  PrescriptionExpiryDate DATETIME NULL, MedicalID VARCHAR(50), MedicalFirstName VARCHAR(255),
  MedicalLastName VARCHAR(255), MedicalRecordNumber VARCHAR(50), Repeats INT NULL, PostalCode VARCHAR(50),
  MedicalSpeciality VARCHAR(255), EducationLevelCode VARCHAR(50), FullAddress VARCHAR(1000), JobCode VARCHAR(50),
  MaritalStatusCode VARCHAR(50), ErrorMessage VARCHAR(2000), CreatedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS PISReceivedPrescriptionDetail (
  Id CHAR(36) NOT NULL PRIMARY KEY, PrescriptionId CHAR(36) NOT NULL, Term VARCHAR(500), ErxCode VARCHAR(50),
  FrequencyCode VARCHAR(50), RouteCode VARCHAR(50), ShapeCode VARCHAR(50), Description VARCHAR(1000),
  TotalNumber DOUBLE, PatientInstruction VARCHAR(1000), SiteCode VARCHAR(50), SiteTerm VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS PISReceivedPrescriptionDetailIngredients (
  Id CHAR(36) NOT NULL PRIMARY KEY, PrescriptionDetailId CHAR(36) NOT NULL, eRxCode VARCHAR(50), Term VARCHAR(500),
  Amount DOUBLE, AmountUnit VARCHAR(50), AmountMax DOUBLE, AmountMaxUnit VARCHAR(50), RoleCode VARCHAR(50),
  RoleTerm VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS PISGetActivePrescriptionId (
  Id CHAR(36) NOT NULL PRIMARY KEY, PrescriptionId DECIMAL(18,0) NOT NULL DEFAULT 0, Code VARCHAR(50),
  IsPersonIdentifier TINYINT(1) NOT NULL DEFAULT 0, Status INT NOT NULL DEFAULT 0, ErrorMessage VARCHAR(2000)
);

CREATE TABLE IF NOT EXISTS PISGetActivePrescriptionIdDetail (
  Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, ActivePrescriptionId CHAR(36) NOT NULL, HID VARCHAR(50),
  InsuranceCode VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS PISSenderPrescription (
  Id CHAR(36) NOT NULL PRIMARY KEY, PrescriptionId DECIMAL(18,0) NOT NULL, Status INT NOT NULL DEFAULT 0,
  SendDate DATETIME NULL, ResponseDate DATETIME NULL, MessageUId VARCHAR(100), CompositionUID VARCHAR(100),
  PatientUID VARCHAR(100), ErrorCategoryCritical VARCHAR(255), ErrorCategoryType VARCHAR(255),
  ErrorDescription VARCHAR(2000), ErrorMessage VARCHAR(2000), ErrorSolution VARCHAR(2000),
  NormalizedErrorMessage VARCHAR(2000)
);

-- Dispensed prescriptions as the front-end records them, read by PISGetPyramidPrescription.
CREATE TABLE IF NOT EXISTS PISPyramidPrescription (
  PrescriptionId DECIMAL(18,0) NOT NULL PRIMARY KEY, HID VARCHAR(50), NationalCode VARCHAR(50),
  Firstname VARCHAR(255), Lastname VARCHAR(255), FullName VARCHAR(500), BirthYear INT NOT NULL DEFAULT 0,
  InsuredNumber VARCHAR(50), Tel VARCHAR(50), Mobile VARCHAR(50), Address VARCHAR(1000),
  AdmissionDateTime DATETIME NOT NULL, DispenseDate DATETIME NOT NULL, TechnicalCost DECIMAL(18,2) NOT NULL DEFAULT 0,
  TotalCost DECIMAL(18,2) NOT NULL DEFAULT 0, PatientCost DECIMAL(18,2) NOT NULL DEFAULT 0, PrescriberCode VARCHAR(50),
  PrescriberName VARCHAR(255), PrescriberLastName VARCHAR(255), InsuranceTerm VARCHAR(255),
  PrescribingPhysiciansFirstName VARCHAR(255), PrescribingPhysiciansLastName VARCHAR(255),
  PrescribingPhysiciansId VARCHAR(50), PharmacyTechniciansFirstName VARCHAR(255),
  PharmacyTechniciansLastName VARCHAR(255), PharmacyTechniciansNationalCode VARCHAR(50),
  InsuranceBoxCode VARCHAR(50), InsuranceCode VARCHAR(50), CompositionUID VARCHAR(100), PatientUID VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS PISPyramidPrescriptionDetail (
  Id DECIMAL(18,0) NOT NULL PRIMARY KEY, PrescriptionId DECIMAL(18,0) NOT NULL, Code VARCHAR(50), IRC VARCHAR(50),
  ERX VARCHAR(50), Name VARCHAR(500), FaName VARCHAR(500), Generic VARCHAR(500),
  ParentId DECIMAL(18,0) NOT NULL DEFAULT 0, TotalNumber DOUBLE NOT NULL DEFAULT 0,
  PatientCost DECIMAL(18,2) NOT NULL DEFAULT 0, InsuranceCost DECIMAL(18,2) NOT NULL DEFAULT 0,
  FrequencyTerm VARCHAR(255), FrequencyCode VARCHAR(50), RouteTerm VARCHAR(255), RouteCode VARCHAR(50),
  ShapeTerm VARCHAR(255), ShapeCode VARCHAR(50), RowNumber VARCHAR(50), Description VARCHAR(1000)
);

CREATE TABLE IF NOT EXISTS ElvoNexNotify (
  Id CHAR(36) NOT NULL PRIMARY KEY, ElvonexNotifyId INT NOT NULL, Type INT NOT NULL, Status INT NOT NULL,
  Title VARCHAR(255), Text VARCHAR(4000), CreatedOn DATETIME NULL, ReceivedOn DATETIME NULL, ParentId CHAR(36)
);

CREATE TABLE IF NOT EXISTS DrugPrices (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, DrugCode VARCHAR(50), NationalCode VARCHAR(50), BrandCode VARCHAR(50),
  OrgCode VARCHAR(50), GenericName VARCHAR(500), Price DECIMAL(18,2), PatientPercent DOUBLE, Dosage VARCHAR(255),
  `Condition` VARCHAR(1000), Form VARCHAR(255), InsuranceOrgCode INT NOT NULL
);

CREATE TABLE IF NOT EXISTS DrugPriceDescription (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, InsuranceOrgCode INT NOT NULL, Description VARCHAR(4000)
);

CREATE TABLE IF NOT EXISTS InsuranceOrganization (
  Id INT NOT NULL PRIMARY KEY, Name VARCHAR(255), LastUpdate DATETIME NULL, LastUpdateApplied DATETIME NULL
);

CREATE TABLE IF NOT EXISTS IRI_Drugs (
  Code VARCHAR(50) NOT NULL PRIMARY KEY, Name VARCHAR(500), Description VARCHAR(1000), InsertDate DATETIME NULL,
  IsActive TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS IRI_InsuredContracts (
  Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, PrescriptionId BIGINT, NationalCode VARCHAR(50),
  FirstName VARCHAR(255), LastName VARCHAR(255), IsMale TINYINT(1), FatherName VARCHAR(255), BirthDate DATETIME NULL,
  FamilyRelationType VARCHAR(50), Mobile VARCHAR(50), FirstInsuranceCompany VARCHAR(255), FranchisePercent FLOAT NULL,
  InsuredPersonId BIGINT NULL, HealthContrctNumber VARCHAR(50) NULL, PolicyHolderName VARCHAR(255),
  ContractStartDate DATETIME NULL, ContractEndDate DATETIME NULL, ContractNumber VARCHAR(50),
  ObligationCode VARCHAR(50), ObligationName VARCHAR(255), ObligationUsedAmount DECIMAL(18,2) NULL,
  ObligationRemainedAmount DECIMAL(18,2) NULL
);

CREATE TABLE IF NOT EXISTS IRI_Prescriptions (
  Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, ContractId BIGINT, PrescriptionNo BIGINT NULL,
  NationalCode VARCHAR(50), TransactionCode VARCHAR(50), ServiceId BIGINT, Status INT, ErrorCode VARCHAR(50),
  ErrorMessage VARCHAR(2000), FraudMessages VARCHAR(2000), BillNumber VARCHAR(50), DamageFileNumber VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS HIO_Prescriptions (
  Id BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, PrescriptionId BIGINT, SendStatus INT, InsertDate DATETIME NULL,
  SendDate DATETIME NULL, ErrorCode VARCHAR(50), ErrorMessage VARCHAR(2000), ResultId BIGINT
);

-- One row holds the exchange status (HIXPrescription), its result (HIXResult) and payload (Payload).
CREATE TABLE IF NOT EXISTS HIX_Prescriptions (
  ItemId BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, PrescriptionId BIGINT,
  InsertDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, Status INT, ResultDate DATETIME NULL,
  PayloadClass VARCHAR(255), Type INT, ConversationId VARCHAR(100), Id VARCHAR(100), ExceptionCode VARCHAR(100),
  ExceptionMessage VARCHAR(2000), ExceptionStackTrace TEXT
);

-- Header and lines read by sp_HIX_GetPrescriptionByID.
CREATE TABLE IF NOT EXISTS HIX_PrescriptionHeader (
  PrescriptionId BIGINT NOT NULL PRIMARY KEY, AdmissionDate DATETIME NOT NULL,
  AttendingDoctorInfoMedicalCouncilCode VARCHAR(50), AttendingDoctorInfoSpeciality INT NOT NULL DEFAULT 0,
  InsuranceNumber VARCHAR(50), InsuranceBookletExpirationDate DATETIME NOT NULL,
  InsuranceBookletPageNumber INT NOT NULL DEFAULT 0, PatientInfoFullName VARCHAR(500), PatientInfoPatientId VARCHAR(50),
  PatientInfoBirthDate DATETIME NOT NULL, PatientInfoMobielNumber VARCHAR(50), PatientInfoGenderGender INT NOT NULL DEFAULT 0,
  PharmacyInfoPharmacyCode VARCHAR(50), TMedicalCouncilCode VARCHAR(50), PharmacyInfoPharmacistFounderInfo VARCHAR(50),
  PharmacyInfoDispenserInfo VARCHAR(50), PrescriptionCostInfoTotalCost DECIMAL(18,2) NOT NULL DEFAULT 0,
  PrescriptionCostInfoTechnicalCost DECIMAL(18,2) NOT NULL DEFAULT 0, PrescriptionCostInfoDiscount DECIMAL(18,2) NOT NULL DEFAULT 0,
  PrescriptionCostInfoPayableByPatient DECIMAL(18,2) NOT NULL DEFAULT 0,
  PrescriptionCostInfoAutomation DECIMAL(18,2) NOT NULL DEFAULT 0, DispensedPrescriptionPrescriptionDate DATETIME NOT NULL,
  InsuranceOrganizationCode INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS HIX_PrescriptionDetail (
  PrescriptionId BIGINT NOT NULL, AcceptedMedicationItemInfoGenericCode VARCHAR(50),
  AcceptedMedicationItemInfoMedicationCount DOUBLE NOT NULL DEFAULT 0, CheckedOutMedicationItemInfoNationalDrugCode VARCHAR(50),
  AcceptedMedicationItemInfoDeliveredMedicationCount DOUBLE NOT NULL DEFAULT 0,
  CheckedOutMedicationItemInfoMedicationDeliverDate DATETIME NOT NULL, CostsTotalCost DOUBLE NOT NULL DEFAULT 0,
  CostsInsuranceContribution DOUBLE NOT NULL DEFAULT 0, CostsPatientContribution DOUBLE NOT NULL DEFAULT 0,
  CostsDifferenceOfInsuranceCoverAndPrice DOUBLE NOT NULL DEFAULT 0, CostsPayableByPatient DOUBLE NOT NULL DEFAULT 0,
  FrequencyUsageContent VARCHAR(255)
);

DELIMITER //

-- Header row first, then the line rows. Unqualified PrescriptionId is the parameter.
CREATE OR REPLACE PROCEDURE PISGetPyramidPrescription(IN PrescriptionId DECIMAL(18,0))
BEGIN
  SELECT h.* FROM PISPyramidPrescription h WHERE h.PrescriptionId = PrescriptionId;
  SELECT d.* FROM PISPyramidPrescriptionDetail d WHERE d.PrescriptionId = PrescriptionId ORDER BY d.Id;
END //

CREATE OR REPLACE PROCEDURE sp_HIX_GetPrescriptionByID(IN PrescriptionId BIGINT)
BEGIN
  SELECT h.* FROM HIX_PrescriptionHeader h WHERE h.PrescriptionId = PrescriptionId;
  SELECT d.* FROM HIX_PrescriptionDetail d WHERE d.PrescriptionId = PrescriptionId;
END //

DELIMITER ;
