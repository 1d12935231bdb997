/*
 * Links the pharmacy's local prescription records with a remote prescription service through one
 * shared instance. That instance holds the SDK client, cached insurance and insurance-box
 * terminology lists, and settings read when it is built. Prescriptions are pulled by HID:
 * GetAllPrescriptionByHID feeds each pending row to GetPrescriptionMessageByHID, which checks the
 * reply and stores it. Dispensed prescriptions are pushed: SendAllPrescription calls
 * SendDispensedPrescription, which uses FillMedicationDispensedVO for each drug line, and active
 * prescription IDs are looked up per national code or person identifier. GetMedicationTerminology
 * merges the service's terminology into the local table and refreshes both caches, which the send
 * and active-ID paths read.
 */
using SDK;
using SDK.DataModel;
using ElvoNex.Pharmacy.Models;
using ElvoNex.Pharmacy.Service.Manager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace ElvoNex.PIS.Manager
{
    public class PISManager : BaseManager
    {
        #region Singleton

        /// <summary>
        /// Holds the one shared instance; it stays null until Current is first read.
        /// </summary>
        private static PISManager _current;
        public static PISManager Current
        {
            get
            {
                // The first access runs the private constructor, so its database reads and any
                // event-log warnings happen at that moment rather than when the type loads.
                if (_current == null)
                    _current = new PISManager();
                return _current;
            }
        }

        #endregion Singleton

        /// <summary>
        /// SEPAS web service
        /// </summary>
        public Service _sdk;

        /// <summary>
        /// import from pis setting
        /// </summary>
        private static class PISSetting
        {

            /// <summary>
            /// Set by the constructor from the PIS_Setting_PharmacyName setting, or empty when that
            /// setting is absent; SendDispensedPrescription sends it as the institute name.
            /// </summary>
            public static string PharmacyName
            {
                get;
                set;
            }

            /// <summary>
            /// Sent as the Org_ID identifier of the institute in every dispensed message; it is
            /// empty when the setting is absent.
            /// </summary>
            public static string SIAMId
            {
                get;
                set;
            }

            /// <summary>
            /// Copied to the SDK client's node address only in the constructor, so changing this
            /// value later does not reach _sdk.
            /// </summary>
            public static string NodeURL
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Gets or sets the insurances.
        /// </summary>
        /// <value>The insurances.</value>
        public List<MedicationTerminology> Insurances
        {
            // Filled by the constructor and reloaded at the end of GetMedicationTerminology.
            // GetActivePrescription maps an issuer's term to a code through this list and reports
            // ErrorForSetting when it is empty.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the insurance boxes.
        /// </summary>
        /// <value>
        /// The insurance boxes.
        /// </value>
        public List<MedicationTerminology> InsuranceBoxes
        {
            // SendDispensedPrescription reads this list to find the Persian name of an insurance
            // box by matching Code; a box with no match is sent with a null name.
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private PISManager()
        {
            _sdk = new Service();
            // Both terminology kinds are cached for the life of the instance, and only
            // GetMedicationTerminology reloads them.
            Insurances = MedicationTerminology.GetAll(MedicationTerminology.TerminologyType.InsuranceType);
            InsuranceBoxes = MedicationTerminology.GetAll(MedicationTerminology.TerminologyType.InsuranceBoxType);
            // An empty list is logged as a warning, with event id 1500 or 1501, but construction
            // still goes on and the instance is created.
            if (!Insurances.Any())
                EventLog.WriteEntry(ServiceName, "Insurance Medication Technology Not Found !!!", EventLogEntryType.Warning, 1500);
            if (!InsuranceBoxes.Any())
                EventLog.WriteEntry(ServiceName, "Insurance Boxes Medication Technology Not Found!!!", EventLogEntryType.Warning, 1501);
            // From the settings returned for the PIS_Setting_ prefix, picks three exact parameter
            // names. A missing name becomes an empty string, and when a name appears more than
            // once the first match wins.
            List<GeneralSetting> setting = GeneralSetting.GetByParameter("PIS_Setting_");
            PISSetting.PharmacyName = setting.Where(x => x.Parameter == "PIS_Setting_PharmacyName").Any() ? setting.Where(x => x.Parameter == "PIS_Setting_PharmacyName").First().Value.ToString() : string.Empty;
            PISSetting.SIAMId = setting.Where(x => x.Parameter == "PIS_Setting_SIAMId").Any() ? setting.Where(x => x.Parameter == "PIS_Setting_SIAMId").First().Value.ToString() : string.Empty;
            PISSetting.NodeURL = setting.Where(x => x.Parameter == "PIS_Setting_NodeURL").Any() ? setting.Where(x => x.Parameter == "PIS_Setting_NodeURL").First().Value.ToString() : string.Empty;
            // The node URL is applied last, after the settings are read; an empty setting leaves
            // the client with an empty address.
            _sdk.URL_SepasNode = PISSetting.NodeURL;
            
        }

        #region Receive Prescription By HID

        /// <summary>
        /// Gets the prescription message by hid.
        /// </summary>
        /// <param name="hid">The hid.</param>
        /// <param name="id">The id.</param>
        public void GetPrescriptionMessageByHID(string hid, Guid id)
        {
            // Every outcome is written back to the stored row with this id. Errors and missing
            // parts go through UpdateStatus, and a complete prescription goes through Save.
            try
            {
                // An HID needs at least three characters: two for the insurer prefix and at least
                // one for the code that is sent.
                if (string.IsNullOrEmpty(hid) || hid.Length < 3)
                {
                    new PISReceivedPrescription()
                    {
                        Id = id,
                        Status = PISReceivedPrescription.ReceivedPrescriptionStatus.Error,
                        ErrorMessage = "Invalid HID code."
                    }.UpdateStatus();
                    return;
                }
                else
                {
                    //checking the first 2 characters
                    DO_IDENTIFIER identifier = null;
                    // The first two characters are read as a number; for example, "0212345" gives
                    // type 2 and the code "12345". A non-numeric prefix throws, and the outer
                    // catch records it as DataInvalid.
                    Int16 type = Convert.ToInt16(hid.Substring(0, 2));
                    hid = hid.Substring(2, hid.Length - 2);
                    // Prefix 1 maps to TAMIN and 2 to IHIO; every other number, such as 0 or 37,
                    // maps to BITSA. The same name fills both Assigner and Issuer.
                    switch (type)
                    {
                        case 1: //TAMIN
                            identifier = new DO_IDENTIFIER() { Assigner = "TAMIN", ID = hid, Issuer = "TAMIN", Type = "HID" };
                            break;
                        case 2: //IHIO
                            identifier = new DO_IDENTIFIER() { Assigner = "IHIO", ID = hid, Issuer = "IHIO", Type = "HID" };
                            break;
                        default: //BITSA
                            identifier = new DO_IDENTIFIER() { Assigner = "BITSA", ID = hid, Issuer = "BITSA", Type = "HID" };
                            break;
                    }

                    // A null reply is recorded as Error. The checks that follow record DataInvalid
                    // for the first required part that is missing, in this order: composition,
                    // admission, insurance, insurer, box, then medication prescriptions.
                    MedicationPrescriptionsMessageVO mpm = _sdk.GetPrescriptionMessageByHID(identifier);
                    if (mpm == null)
                    {
                        new PISReceivedPrescription()
                        {
                            Id = id,
                            Status = PISReceivedPrescription.ReceivedPrescriptionStatus.Error,
                            ErrorMessage = "هیچ نسخه ای با شناسه وارد شده یافت نشد"
                        }.UpdateStatus();
                        return;
                    }
                    else if (mpm.Composition == null)
                        new PISReceivedPrescription()
                        {
                            Id = id,
                            Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                            ErrorMessage = " (Composition Object) نسخه دریافتی فاقد اطلاعات نسخه پیچیده شده است"
                        }.UpdateStatus();
                    else if (mpm.Composition.Admission == null)
                        new PISReceivedPrescription()
                        {
                            Id = id,
                            Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                            ErrorMessage = " (Admission Object) نسخه دریافتی فاقد اطلاعات پذیرش بیمار است"
                        }.UpdateStatus();
                    else if (mpm.Composition.Insurance == null)
                        new PISReceivedPrescription()
                        {
                            Id = id,
                            Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                            ErrorMessage = " (Insurance Object) نسخه دریافتی فاقد اطلاعات بیمه ای است"
                        }.UpdateStatus();
                    else if (mpm.Composition.Insurance.Insurer == null)
                        new PISReceivedPrescription()
                        {
                            Id = id,
                            Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                            ErrorMessage = " (Insurance Object) نسخه دریافتی فاقد اطلاعات بیمه ای - سازمان بیمه گر است"
                        }.UpdateStatus();
                    else if (mpm.Composition.Insurance.InsuranceBox == null)
                        new PISReceivedPrescription()
                        {
                            Id = id,
                            Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                            ErrorMessage = " (InsuranceBox Object) نسخه دریافتی فاقد اطلاعات بیمه ای - صندوق بیمه است"
                        }.UpdateStatus();
                    else if (mpm.Composition.MedicationPrescriptions == null)
                        new PISReceivedPrescription()
                        {
                            Id = id,
                            Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                            ErrorMessage = " (MedicationPrescriptions Object) نسخه دریافتی فاقد اقلام دارویی است"
                        }.UpdateStatus();
                    else
                    {
                        // Optional coded fields (admission type, job, marital status, nationality,
                        // education) become null when absent, and a missing expiry date becomes
                        // the current time. Other nested values, such as Prescriber, Person and
                        // Gender, are read without a check, and any exception they raise ends in
                        // the outer catch.
                        PISReceivedPrescription re = new PISReceivedPrescription()
                        {
                            Id = id,
                            AdmissionDate = ConvertToGregorian(mpm.Composition.Admission.AdmissionDate, mpm.Composition.Admission.AdmissionTime),
                            AdmissionTypeCode = mpm.Composition.Admission.AdmissionType == null ? null : mpm.Composition.Admission.AdmissionType.Coded_string,
                            InsurerCode = mpm.Composition.Insurance.Insurer.Coded_string,
                            InsurerName = mpm.Composition.Insurance.Insurer.Value,
                            InsuranceBoxCode = mpm.Composition.Insurance.InsuranceBox.Coded_string,
                            InsuranceBoxName = mpm.Composition.Insurance.InsuranceBox.Value,
                            InsuredNumber = mpm.Composition.Insurance.InsuredNumber,
                            InsuranceExpirationDate = ConvertToGregorian(mpm.Composition.Insurance.InsuranceExpirationDate, null),
                            MedicalRecordNumber = mpm.Composition.Admission.MedicalRecordNumber,
                            Repeats = mpm.Composition.MedicationPrescriptions.Repeats ?? 0,
                            MedicalID = mpm.Composition.MedicationPrescriptions.Prescriber.Identifier.ID,
                            MedicalFirstName = mpm.Composition.MedicationPrescriptions.Prescriber.FirstName,
                            MedicalLastName = mpm.Composition.MedicationPrescriptions.Prescriber.LastName,
                            PrescriptionExpiryDate = mpm.Composition.MedicationPrescriptions.ExpiryDate == null ? DateTime.Now : ConvertToGregorian(mpm.Composition.MedicationPrescriptions.ExpiryDate, null),
                            IssueDate = ConvertToGregorian(mpm.Composition.MedicationPrescriptions.IssueDate, mpm.Composition.MedicationPrescriptions.IssueTime),

                            FirstName = mpm.Person.FirstName,
                            LastName = mpm.Person.LastName,
                            FatherName = string.Format("{0} {1}", mpm.Person.Father_FirstName, mpm.Person.Father_LastName),
                            BirthDate = ConvertToGregorian(mpm.Person.BirthDate, null),
                            IDCardNumber = mpm.Person.IDCardNumber,
                            NationalCode = mpm.Person.NationalCode,
                            GenderCode = Convert.ToInt16(mpm.Person.Gender.Coded_string),
                            MobileNumber = mpm.Person.MobileNumber,
                            FullAddress = mpm.Person.FullAddress,
                            HomeTel = mpm.Person.HomeTel,
                            JobCode = mpm.Person.Job == null ? null : mpm.Person.Job.Coded_string,
                            MaritalStatusCode = mpm.Person.MaritalStatus == null ? null : mpm.Person.MaritalStatus.Coded_string,
                            NationalityCode = mpm.Person.Nationality == null ? null : mpm.Person.Nationality.Coded_string,
                            PostalCode = mpm.Person.PostalCode,
                            EducationLevelCode = mpm.Person.EducationLevel == null ? null : mpm.Person.EducationLevel.Coded_string,
                        };
                        // Details starts as an empty list, so the Any() check after the loop can
                        // tell a reply with no orders from one that has orders.
                        re.Details = new List<PISReceivedPrescriptionDetail>();

                        // Each order becomes one detail row. A missing product code gives an empty
                        // term and code, while a missing route, frequency, shape or site gives
                        // null codes.
                        foreach (var detail in mpm.Composition.MedicationPrescriptions.Orders)
                        {
                            //Gets the ingredients.
                            List<PISReceivedPrescriptionDetailIngredients> pisIngredients = null;
                            // Ingredients stay null rather than empty when an order has none; each
                            // ingredient that is present copies its code, amount, maximum amount
                            // and role.
                            if (detail.Ingredient != null)
                            {
                                pisIngredients = detail.Ingredient.Select(d => new PISReceivedPrescriptionDetailIngredients()
                                {
                                    eRxCode = d.Item.Coding.Coded_string,
                                    Term = d.Item.Coding.Value,
                                    Amount = d.Amount.Magnitude.Value,
                                    AmountUnit = d.Amount.Unit,
                                    AmountMax = d.AmountMax.Magnitude.Value,
                                    AmountMaxUnit = d.AmountMax.Unit,
                                    RoleCode = d.Role.Coded_string,
                                    RoleTerm = d.Role.Value
                                }).ToList();
                            }
                            //Detail
                            re.Details.Add(new PISReceivedPrescriptionDetail()
                            {
                                Term = detail.ProductCode == null ? string.Empty : detail.ProductCode.Value,
                                ErxCode = detail.ProductCode == null ? string.Empty : detail.ProductCode.Coded_string,
                                RouteCode = detail.Route == null ? null : detail.Route.Coded_string,
                                FrequencyCode = detail.Frequency == null ? null : detail.Frequency.Coded_string,
                                ShapeCode = detail.Shape == null ? null : detail.Shape.Coded_string,
                                TotalNumber = detail.TotalNumber.Magnitude.Value,
                                Description = detail.Description,
                                PatientInstruction = detail.PatientInstruction,
                                SiteCode = detail.Site == null ? null : detail.Site.Coding.Coded_string,
                                SiteTerm = detail.Site == null ? null : detail.Site.Coding.Value,
                                Ingredients = pisIngredients
                            });
                        }
                        //Check error
                        if (!re.Details.Any())
                            new PISReceivedPrescription()
                            {
                                Id = id,
                                Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                                ErrorMessage = " (Composition.MedicationPrescriptions.Orders Object) نسخه دریافتی فاقد اقلام دارویی است"
                            }.UpdateStatus();
                        else
                        {
                            // Only a prescription with at least one order is marked Received and
                            // passed to Save; an empty one was marked DataInvalid just above.
                            re.Status = PISReceivedPrescription.ReceivedPrescriptionStatus.Received;
                            re.Save();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Records DataInvalid with the exception message, followed by the inner
                // exception's message after a space when there is one.
                new PISReceivedPrescription()
                {
                    Id = id,
                    Status = PISReceivedPrescription.ReceivedPrescriptionStatus.DataInvalid,
                    ErrorMessage = ex.InnerException != null ? string.Format("{0} {1}", ex.Message, ex.InnerException.Message) : string.Format("{0}", ex.Message)
                }.UpdateStatus();
            }
        }

        /// <summary>
        /// Converts to gregorian.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="time">The time.</param>
        /// <returns>if null can be 0</returns>
        public static DateTime ConvertToGregorian(DO_DATE date, DO_TIME time)
        {
            // A missing time becomes 0:0:0, so date-only values such as birth or expiry dates
            // convert to the start of that day.
            if (time == null)
            {
                time = new DO_TIME()
                {
                    Hour = 0,
                    Minute = 0,
                    Second = 0
                };
            }
            // Builds "day/month/year h:m:s" from the received date parts, e.g. 1402/5/9 with no
            // time gives "9/5/1402 0:0:0", and hands it to ToMiladi for conversion. The date
            // itself must not be null.
            return BaseManager.ToMiladi(string.Format("{0}/{1}/{2} {3}:{4}:{5}",
                date.Day, date.Month, date.Year, time.Hour, time.Minute, time.Second));
        }

        /// <summary>
        /// Gets all prescription by HID.
        /// </summary>
        public void GetAllPrescriptionByHID()
        {
            // Processes the rows that are not yet received one at a time, passing each row's
            // stored HID and its id.
            List<PISReceivedPrescription> prescriptionIds = PISReceivedPrescription.GetAllNotReceived();
            if (prescriptionIds.Any())
            {
                // Each call catches its own exceptions and updates its own row, so one bad HID
                // does not stop the later rows.
                prescriptionIds.ForEach(req => { GetPrescriptionMessageByHID(req.HID, req.Id); });
            }
        }

        #endregion

        #region Send Dispensed Prescription

        /// <summary>
        /// Sends the dispensed prescription.
        /// </summary>
        /// <param name="prescriptionId">The prescription id.</param>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public SendDispensedPrescriptionResult SendDispensedPrescription(decimal prescriptionId,Guid id)
        {
            // The result carries the sender row's id and collects either an error message or the
            // service's identifiers. SendAllPrescription treats an empty ErrorMessage as success.
            SendDispensedPrescriptionResult result = new SendDispensedPrescriptionResult() { Id= id };
            DispensedPrescriptionsMessageVO dmp = new DispensedPrescriptionsMessageVO();
            dmp.Composition = new DispensedPrescriptionsCompositionVO();
            try
            {
                // Loads the stored dispensed prescription with its detail lines. The person lookup
                // and the insurance match below must both succeed before any message is built.
                PISPyramidPrescription prescription = PISPyramidPrescription.GetPrescription(prescriptionId);


                // Each of these is set only after its lookup, or the insurance match, has
                // succeeded; every failure returns early.
                HealthcareProviderVO DefNotificationPhysician = null;
                PersonVO person = null;
                try
                {
                    // A birth year of 1270 or less is rejected without calling the service. The
                    // thrown exception goes to the catch below, which logs it and returns its
                    // text.
                    if (prescription.BirthYear > 1270)
                        person = _sdk.GetPersonByBirth(prescription.NationalCode, prescription.BirthYear);
                    else
                        throw new InvalidOperationException("خطا در استعلام اطلاعات فردی - تاریخ تولد نسخه ثبت شده اشتباه است");
                }
                catch (Exception gex)
                {
                    // Each lookup logs under its own event id (1610 person, 1612 insurance, 1613
                    // drug info), so failures can be told apart in the log.
                    EventLog.WriteEntry(ServiceName, "SEPAS GetPersonByBirth Service is not Active !" + gex.Message, EventLogEntryType.Warning, 1610);
                    result.ErrorMessage = $"GetPersonByBirth {gex.Message} : خطا در استعلام اطلاعات فردی";
                    return result;
                }
                InsuranceInquiryVO personInsurance = null;
                List<InsuranceInquiryVO> insuranceInquiries = null;
                try
                {
                    // Asks for the person's insurance coverage using the national code and the
                    // prescriber's medical council ID.
                    insuranceInquiries = _sdk.CallupInsurance(prescription.NationalCode,
                        new DO_IDENTIFIER() { Assigner = "Med_Council", ID = prescription.PrescriberCode, Issuer = "Med_Council", Type = "Med_ID" }).ToList();
                }
                catch (Exception cex)
                {
                    EventLog.WriteEntry(ServiceName, "SEPAS CallupInsurance Service is not Active !" + cex.Message, EventLogEntryType.Warning, 1612);
                    result.ErrorMessage = $"CallupInsurance {cex.Message}";
                    return result;
                }
                // Stops when the list is empty or when its first entry carries an error message;
                // later entries are not checked for errors here.
                if ((insuranceInquiries.Count > 0 && !string.IsNullOrEmpty(insuranceInquiries[0].ErrorMessage)) || insuranceInquiries.Count == 0)
                {
                    result.ErrorMessage = $"CallupInsurance : فاقد استحقاق درمان";
                    return result;
                }

                // Picks the inquiry whose insurer matches the stored insurance code and whose box
                // matches the stored box code, or which has no box when no box code is stored. If
                // none match, sending stops here.
                personInsurance = insuranceInquiries
                    .Where(x => string.Compare(x.Insurer.Coded_string, prescription.InsuranceCode) == 0 &&
                    ((x.InsurerBox != null && string.Compare(prescription.InsuranceBoxCode, x.InsurerBox.Coded_string) == 0) || (x.InsurerBox == null && string.IsNullOrEmpty(prescription.InsuranceBoxCode))))
                    .FirstOrDefault();
                // No inquiry matched both the stored insurer and the stored box, so nothing is
                // sent.
                if (personInsurance == null)
                {
                    result.ErrorMessage = $"CallupInsurance : بیمه و صندوق نسخه با استعلام بیمه مطابقت ندارد";
                    return result;
                }

                // The prescriber from the stored record becomes the attending doctor. FullName is
                // trimmed so that a missing first or last name leaves no stray space.
                DefNotificationPhysician = new HealthcareProviderVO()
                {
                    FirstName = prescription.PrescriberName,
                    LastName = prescription.PrescriberLastName,
                    FullName = string.Format("{0} {1}", prescription.PrescriberName, prescription.PrescriberLastName).Trim(),
                    Identifier = new DO_IDENTIFIER
                    {
                        Assigner = "Med_Council",
                        ID = prescription.PrescriberCode,
                        Issuer = "Med_Council",
                        Type = "Med_ID"
                    }
                };
                //Message
                dmp.MsgID = new MessageIdentifierVO()
                {
                    SystemID = new DO_IDENTIFIER()
                    {
                        Assigner = "MOHME_IT",
                        ID = "SYSTEM-ID-PLACEHOLDER",
                        Issuer = "MOHME_IT",
                        Type = "System_ID",
                    },
                    HealthCareFacilityID = new DO_IDENTIFIER()
                    {
                        Assigner = "MOHME_IT",
                        ID = "HEALTHCARE-FACILITY-ID-PLACEHOLDER",
                        Issuer = "MOHME_IT",
                        Type = "Org_ID"
                    },
                    CompositionUID = prescription.CompositionUID,
                    PatientUID = prescription.PatientUID,
                };
                //person
                dmp.Person = new PersonInfoVO()
                {
                    NationalCode = person.NationalCode,
                    FirstName = person.FirstName,
                    LastName = person.LastName,
                    FullName = prescription.FullName,
                    BirthDate = person.BirthDate,
                    Gender = person.Gender,
                    Father_FirstName = person.Father_FirstName,
                    PostalCode = personInsurance.PostalCode,
                    MobileNumber = prescription.Mobile,
                    HomeTel = prescription.Tel,
                    FullAddress = personInsurance.Address,
                    MaritalStatus = personInsurance.MaritalStatus,
                    Nationality = new DO_CODED_TEXT() { Value = "IRAN, ISLAMIC REPUBLIC OF", Coded_string = "IR", Terminology_id = "ISO_3166-1" }
                };
                //Convert DateTime shamsi to gregorian
                string[] dateParts = prescription.AdmissionDateTime.ToShamsi(DateMode.Date).Split('/');
                // The admission time is converted to Shamsi text. The date must split on '/' into
                // year, month and day, and the time on ':' into hour, minute and second (for
                // example 1402/05/09 and 14:30:00); otherwise int.Parse or the indexes throw into
                // the outer catch.
                string[] timeParts = prescription.AdmissionDateTime.ToShamsi(DateMode.Time).Split(':');
                //Composition
                dmp.Composition.Admission = new AdmissionVO()
                {
                    AdmissionDate = new DO_DATE()
                    {
                        Year = int.Parse(dateParts[0]),
                        Month = int.Parse(dateParts[1]),
                        Day = int.Parse(dateParts[2])
                    },
                    AdmissionTime = new DO_TIME()
                    {
                        Hour = int.Parse(timeParts[0]),
                        Minute = int.Parse(timeParts[1]),
                        Second = int.Parse(timeParts[2]),
                    },
                    AdmissionType = new DO_CODED_TEXT() { Coded_string = "1", Terminology_id = "thritaEHR.admissionType", Value = "سرپایی" },
                    Institute = new OrganizationVO() { Name = PISSetting.PharmacyName, ID = new DO_IDENTIFIER() { Assigner = "MOHME_IT", ID = PISSetting.SIAMId, Issuer = "MOHME_IT", Type = "Org_ID" } },
                    AttendingDoctor = DefNotificationPhysician,
                    MedicalRecordNumber = prescription.InsuredNumber
                };
                // The insurer comes straight from the matched inquiry. The box keeps the inquiry's
                // code and terminology but takes its name from InsuranceBoxes, and an empty coded
                // text is sent when there is no box. SHEBAD is set only when the record has an
                // HID.
                dmp.Composition.Insurance = new InsuranceVO()
                {
                    Insurer = personInsurance.Insurer,
                    InsuranceBox = personInsurance.InsurerBox != null ?
                    new DO_CODED_TEXT()
                    {
                        Value = InsuranceBoxes.Where(x => x.Code == personInsurance.InsurerBox.Coded_string).FirstOrDefault()?.PersianMeaning,
                        Coded_string = personInsurance.InsurerBox.Coded_string,
                        Terminology_id = personInsurance.InsurerBox.Terminology_id
                    } : new DO_CODED_TEXT(),
                    InsuredNumber = personInsurance.InsuranceNumber.ID,
                    InsuranceExpirationDate = new DO_DATE() { Day = personInsurance.ExpirationDate.Day, Month = personInsurance.ExpirationDate.Month, Year = personInsurance.ExpirationDate.Year },
                    SHEBAD = !string.IsNullOrEmpty(prescription.HID) ? new DO_IDENTIFIER() { Assigner = prescription.InsuranceTerm, ID = prescription.HID, Issuer = prescription.InsuranceTerm, Type = "HID" } : null
                };
                // Admission and dispense share the same date and time parts, and costs are sent in
                // Rial. The technician and prescribing physician blocks are included only when
                // their ID is present.
                dmp.Composition.DispensedPrescriptions = new DispensedPrescriptionsVO()
                {
                    PharmacyTechnicalCost = new DO_QUANTITY { Magnitude = (double)prescription.TechnicalCost, Unit = "Rial" },
                    PharmacyTechnicians = !string.IsNullOrEmpty(prescription.PharmacyTechniciansNationalCode) ?
                    new ProviderInfoVO()
                    {
                        FirstName = prescription.PharmacyTechniciansFirstName,
                        LastName = prescription.PharmacyTechniciansLastName,
                        Identifier = new DO_IDENTIFIER() { Assigner = "National_Org_Civil_Reg", ID = prescription.PharmacyTechniciansNationalCode, Issuer = "National_Org_Civil_Reg", Type = "National_Code" }
                    } : null,
                    PrescribingPhysicians = !String.IsNullOrEmpty(prescription.PrescribingPhysiciansId) ?
                    new ProviderInfoVO()
                    {
                        FirstName = prescription.PrescribingPhysiciansFirstName,
                        LastName = prescription.PrescribingPhysiciansLastName,
                        Identifier = new DO_IDENTIFIER() { Assigner = "Med_Council", ID = prescription.PrescribingPhysiciansId, Issuer = "Med_Council", Type = "Med_ID" }
                    } : null,
                    DateDispense = new DO_DATE() { Year = int.Parse(dateParts[0]), Month = int.Parse(dateParts[1]), Day = int.Parse(dateParts[2]) },
                    TimeDispense = new DO_TIME() { Hour = int.Parse(timeParts[0]), Minute = int.Parse(timeParts[1]), Second = int.Parse(timeParts[2]) },
                    TotalCost = new DO_QUANTITY { Magnitude = (double)prescription.TotalCost, Unit = "Rial" },
                    SerialNumber = prescription.InsuredNumber,
                    ePrescriptionID = prescription.HID
                };

                // Only top-level lines (ParentId 0) become entries, and the first line whose
                // ParentId equals a top-level Id is attached as its replacement. For example, Id 7
                // (parent 0) and Id 9 (parent 7) give one entry for 7 with 9 as ReplaceMedication,
                // and 9 is not sent on its own.
                List<MedicationDispensedVO> details = new List<MedicationDispensedVO>();
                MedicationDispensedVO tempDetail = null;
                MedicationDispensedVO tempReplaceMed = null;
                foreach (PISPyramidPrescriptionDetail detail in prescription.PrescriptionDetails)
                {

                    if (detail.ParentId == 0)
                    {
                        // Resetting this here stops a line without a replacement from inheriting
                        // the previous line's replacement.
                        tempReplaceMed = null;
                        PISPyramidPrescriptionDetail replaceDt = prescription.PrescriptionDetails.Where(p => p.ParentId == detail.Id).FirstOrDefault();
                        if (replaceDt != null)
                            tempReplaceMed = FillMedicationDispensedVO(replaceDt);
                        tempDetail = FillMedicationDispensedVO(detail);
                        tempDetail.ReplaceMedication = tempReplaceMed;
                        details.Add(tempDetail);
                    }
                }
                dmp.Composition.DispensedPrescriptions.MedicationDispensed = details.ToArray();

                // The message is first checked by the validator, and SaveDispensedPrescription is
                // called only when the validator returns no error message. Otherwise the
                // validator's error fields and message ID are returned.
                ValidationResultVO validation = _sdk.SepasValidator(dmp);
                if (string.IsNullOrEmpty(validation.ErrorMessage))
                {
                    // The save's own ErrorMessage is copied too, so a rejected save still counts
                    // as a failure in SendAllPrescription.
                    ResultVO res = _sdk.SaveDispensedPrescription(dmp);
                    result.MessageUId = res.MessageUID;
                    result.CompositionUID = res.CompositionUID;
                    result.PatientUID = res.patientUID;
                    result.ErrorMessage = res.ErrorMessage;
                }
                else
                {
                    result.ErrorCategoryCritical = validation.ErrorCategoryCritical;
                    result.ErrorCategoryType = validation.ErrorCategoryType;
                    result.ErrorDescription = validation.ErrorDescription;
                    result.ErrorMessage = validation.ErrorMessage;
                    result.ErrorSolution = validation.ErrorSolution;
                    result.MessageUId = validation.MessageID;
                    result.NormalizedErrorMessage = validation.NormalizedErrorMessage;
                }
            }
            catch (Exception ex)
            {
                // Any other exception, such as a parse failure or a null part, comes back as the
                // message text plus the inner exception's message when there is one.
                result.ErrorMessage = ex.InnerException != null ? string.Format("{0} {1}", ex.Message, ex.InnerException.Message) : string.Format("{0}", ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Fills the medication dispensed vo.
        /// </summary>
        /// <param name="detail">The detail.</param>
        public MedicationDispensedVO FillMedicationDispensedVO(PISPyramidPrescriptionDetail detail)
        {
            // A failed drug lookup is logged and not rethrown, so the line falls back to the
            // locally stored IRC and name.
            DrugInfoVO dInfo = null;
            try { dInfo = _sdk.GetDrugInfoByIRC(detail.IRC); }
            catch (Exception iex) { EventLog.WriteEntry(ServiceName, "SEPAS GetDrugInfoByIRC Service is not Active !" + iex.Message, EventLogEntryType.Warning, 1613); }
            // The unit is Vial when the name contains VIAL in any letter case, and Each otherwise.
            // Total cost is patient cost plus insurance cost, so 12000 + 48000 gives 60000 Rial.
            // Frequency and route are sent only when their code is present, and the row number is
            // sent as BatchNumber.
            return new MedicationDispensedVO()
            {
                ProductCode = new DO_CODED_TEXT()
                {
                    Coded_string = dInfo != null ? dInfo.IRC.Coded_string : detail.IRC,
                    Value = dInfo != null ? dInfo.DrugGenericName : detail.Name,
                    Terminology_id = "IRC"
                },
                TotalNumber = new DO_QUANTITY()
                {
                    Magnitude = detail.TotalNumber,
                    Unit = detail.Name.ToUpper().Contains("VIAL") ? "Vial" : "Each"
                },
                PatientCost = new DO_QUANTITY()
                {
                    Magnitude = (double)detail.PatientCost,
                    Unit = "Rial"
                },
                InsuranceCost = new DO_QUANTITY()
                {
                    Magnitude = (double)detail.InsuranceCost,
                    Unit = "Rial"
                },
                TotalCost = new DO_QUANTITY()
                {
                    Magnitude = (double)(detail.PatientCost + detail.InsuranceCost),
                    Unit = "Rial"
                },
                Frequency = !string.IsNullOrEmpty(detail.FrequencyCode) ?
                new DO_CODED_TEXT()
                {
                    Coded_string = detail.FrequencyCode,
                    Value = detail.FrequencyTerm,
                    Terminology_id = "SNOMEDCT"
                } : null,
                Route = !string.IsNullOrEmpty(detail.RouteCode) ?
                new DO_CODED_TEXT()
                {
                    Coded_string = detail.RouteCode,
                    Value = detail.RouteTerm,
                    Terminology_id = "SNOMEDCT"
                } : null,
                Description = detail.Description,
                BatchNumber = detail.RowNumber
            };
        }

        /// <summary>
        /// Sends all prescription.
        /// </summary>
        public void SendAllPrescription()
        {
            // Each unsent row gets SendDate before the call and ResponseDate after it, then is
            // marked Sent when ErrorMessage is empty or Sendfailed otherwise. Rows are written
            // back with Update one at a time.
            List<PISSenderPrescription> senderPIds = PISSenderPrescription.GetAllUnsent();
            if (senderPIds.Any())
            {
                senderPIds.ForEach(pres =>
                {
                    pres.SendDate = DateTime.Now;
                    // The stored prescription id selects the data to send, and the sender row's
                    // own id is carried back in the result.
                    SendDispensedPrescriptionResult res = SendDispensedPrescription(pres.PrescriptionId,pres.Id);
                    pres.SendResult = res;
                    pres.ResponseDate = DateTime.Now;
                    pres.Status = string.IsNullOrEmpty(res.ErrorMessage) ? PISSenderPrescription.SenderPrescriptionStatus.Sent : PISSenderPrescription.SenderPrescriptionStatus.Sendfailed;
                    pres.Update();
                });
            }
        }

        #endregion

        #region Get active prescription

        /// <summary>
        /// Gets the active prescription.
        /// </summary>
        public void GetActivePrescription()
        {
            // A null list ends the run here. For every other entry, Update runs after the
            // try/catch, so each entry is written back whether or not its lookup threw.
            List<PISGetActivePrescriptionId> prescriptionIds = PISGetActivePrescriptionId.GetUnsent();
            if (prescriptionIds == null)
                return;

            prescriptionIds.ForEach(activePId =>
            {
                DO_IDENTIFIER[] result;
                List<DO_IDENTIFIER> ids = new List<DO_IDENTIFIER>();
                List<PISGetActivePrescriptionIdDetail> insertList = new List<PISGetActivePrescriptionIdDetail>();
                try
                {
                    // Entries not marked as person identifiers are looked up by national code, and
                    // the rest are sent as a BAFIA_ID identifier. A null or empty reply leaves ids
                    // empty.
                    if (!activePId.IsPersonIdentifier)
                    {
                        result = _sdk.GetActivePrescriptionIDByNationalCode(activePId.Code);
                        if (result != null && result.Length != 0)
                            ids = result.ToList();
                    }
                        
                    else
                    {
                        result = _sdk.GetActivePrescriptionIDByPersonIdentifier(new DO_IDENTIFIER() {Assigner="MOI_BAFIA", Issuer="MOI_BAFIA", ID=activePId.Code,Type="BAFIA_ID" });
                        if (result != null && result.Length != 0)
                            ids = result.ToList();
                    }

                    // No IDs gives ErrorForId. If IDs are found but the Insurances cache is empty,
                    // the status becomes ErrorForSetting and nothing is inserted.
                    activePId.Status = (ids.Any()) ? GetPrescriptionType.Received : GetPrescriptionType.ErrorForId;
                    if (activePId.Status == GetPrescriptionType.ErrorForId)
                        activePId.ErrorMessage = "هیچ نسخه ای برای کد ملی وارد شده یافت نشد";

                    if (ids.Any())
                    {
                        if (!Insurances.Any())
                        {
                            activePId.Status = GetPrescriptionType.ErrorForSetting;
                            activePId.ErrorMessage = "به روز رسامی استاندارهای دستورات دارویی اجرا نشده است";
                        }
                        else
                        {
                            // Adds one detail row per returned ID. InsuranceCode is the code of
                            // the cached insurance whose Term equals the ID's Issuer, or null when
                            // none matches, and all rows are inserted in one call.
                            ids.ForEach(ins =>
                            {
                                insertList.Add(new PISGetActivePrescriptionIdDetail()
                                {
                                    ActivePrescriptionId = activePId.Id,
                                    HID = ins.ID,
                                    InsuranceCode = Insurances.Where(x => x.Term == ins.Issuer).FirstOrDefault()?.Code
                                });
                            });
                            PISGetActivePrescriptionIdDetail.Insert(insertList);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception, whether from the service call or from the insert, is recorded
                    // as ErrorForSetting with the exception text.
                    activePId.Status = GetPrescriptionType.ErrorForSetting;
                    activePId.ErrorMessage = ex.InnerException != null ? string.Format("{0} {1}", ex.Message, ex.InnerException.Message) : string.Format("{0}", ex.Message);
                }
                PISGetActivePrescriptionId.Update(activePId);
            });

        }

        #endregion

        #region sdk Service

        /// <summary>
        /// Get SDK Version Info.
        /// </summary>
        /// <returns>Version Name</returns>
        public static string GetSDKVersionInfo()
        {
            // This method and the two below are static and only call static Service methods, so
            // they do not create the shared instance or trigger its database reads.
            return Service.VersionInfo();
        }

        /// <summary>
        /// Get SDK Type.
        /// </summary>
        /// <returns>Type's Name</returns>
        public static string GetSDKType()
        {
            return Service.GetSDKType();
        }

        /// <summary>
        /// Get SDK Full Version.
        /// </summary>
        /// <returns>version</returns>
        public static string GetSDKFullVersion()
        {
            return Service.GetFullVersion();
        }
        #endregion

        /// <summary>
        /// Gets the medication terminology.
        /// </summary>
        public void GetMedicationTerminology()
        {
            // Turns each service entry into a local one. Type is cast through its integer value,
            // so both enums must use the same numbering.
            List<MedicationTerminology> serviceMTList = ElvoNexSyncService.GetMedicationTerminology().Select(srv => {
                MedicationTerminology terminology = new MedicationTerminology();
                terminology.Code = srv.Code;
                terminology.Alias = srv.Alias;
                terminology.Term = srv.Term;
                terminology.PersianMeaning = srv.PersianMeaning;
                terminology.TerminologyId = srv.TerminologyId;
                terminology.Type = (MedicationTerminology.TerminologyType)(int)srv.Type;
                return terminology;
            }).ToList();
            // Service entries whose Code and Type pair is not already in the local table are saved
            // as new rows.
            List<MedicationTerminology> localMTList = MedicationTerminology.GetAll().ToList();
            MedicationTerminology.Save(serviceMTList.Where(srv => !localMTList.Any(local => local.Code.Equals(srv.Code) && local.Type == srv.Type)).ToList());
            // Insurance boxes that already exist locally with the same code but a different Term
            // or Persian meaning are picked for update.
            List<MedicationTerminology> changedInsuranceBoxes = serviceMTList.Where(srv => localMTList.Any(local => 
                local.Code.Equals(srv.Code) &&
                local.Type == MedicationTerminology.TerminologyType.InsuranceBoxType && srv.Type == MedicationTerminology.TerminologyType.InsuranceBoxType && 
                (string.Compare(local.Term, srv.Term) != 0 || string.Compare(local.PersianMeaning, srv.PersianMeaning) != 0 )
                )).ToList();
            // The Select clears Alias on the service objects themselves before the update; those
            // box entries are excluded from the next query, so clearing it there has no effect on
            // that query.
            MedicationTerminology.Update(changedInsuranceBoxes.Select(x => { x.Alias = null; return x; }).ToList());
            // Other existing entries are updated when alias, Persian meaning or term changed.
            // Matching here is by code and type, with both sides not being box types.
            MedicationTerminology.Update(serviceMTList.Where(srv => localMTList.Any(local =>
                local.Code.Equals(srv.Code) && local.Type == srv.Type &&
                local.Type != MedicationTerminology.TerminologyType.InsuranceBoxType && srv.Type != MedicationTerminology.TerminologyType.InsuranceBoxType && 
                (!(string.Compare(local.Alias, srv.Alias) == 0 && string.Compare(local.PersianMeaning, srv.PersianMeaning) == 0) || string.Compare(local.Term, srv.Term) != 0)
                )).ToList());
            // Both caches are reloaded, so later send and active-ID runs see the merged
            // terminology.
            Insurances = MedicationTerminology.GetAll(MedicationTerminology.TerminologyType.InsuranceType);
            InsuranceBoxes = MedicationTerminology.GetAll(MedicationTerminology.TerminologyType.InsuranceBoxType);
        }
    }
}
