// Stand-in for the SEPAS SDK's Service together with the national node it talks to. The node is
// a folder on this machine (URL_SepasNode) holding its records as XmlSerializer files:
//   prescriptions/{Issuer}_{ID}.xml   MedicationPrescriptionsMessageVO, by health identifier
//   persons/{NationalCode}.xml        PersonVO
//   insurances/{NationalCode}.xml     InsuranceInquiryVO[]
//   drugs/{IRC}.xml                   DrugInfoVO
//   dispensed/{MessageUID}.xml        DispensedPrescriptionsMessageVO, written by SaveDispensedPrescription
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SDK.DataModel;

namespace SDK
{
    public class Service
    {
        public string URL_SepasNode { get; set; }

        public static string VersionInfo()
        {
            return "SEPAS SDK stand-in " + GetFullVersion();
        }

        public static string GetSDKType()
        {
            return "Stand-in (local node folder)";
        }

        public static string GetFullVersion()
        {
            return typeof(Service).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The prescription the identifier names, or null when the node has none.
        /// </summary>
        public MedicationPrescriptionsMessageVO GetPrescriptionMessageByHID(DO_IDENTIFIER hid)
        {
            return Read<MedicationPrescriptionsMessageVO>("prescriptions", hid.Issuer + "_" + hid.ID);
        }

        public DO_IDENTIFIER[] GetActivePrescriptionIDByNationalCode(string nationalCode)
        {
            return PrescriptionIdsOf(nationalCode);
        }

        /// <summary>
        /// A foreign national's identifier stands where a national code would.
        /// </summary>
        public DO_IDENTIFIER[] GetActivePrescriptionIDByPersonIdentifier(DO_IDENTIFIER personIdentifier)
        {
            return PrescriptionIdsOf(personIdentifier.ID);
        }

        public PersonVO GetPersonByBirth(string nationalCode, int birthYear)
        {
            var person = Read<PersonVO>("persons", nationalCode);
            if (person == null || person.BirthDate == null || person.BirthDate.Year != birthYear)
                throw new InvalidOperationException("No person with national code " + nationalCode + " born in " + birthYear + ".");
            return person;
        }

        public InsuranceInquiryVO[] CallupInsurance(string nationalCode, DO_IDENTIFIER physician)
        {
            return Read<InsuranceInquiryVO[]>("insurances", nationalCode) ?? new InsuranceInquiryVO[0];
        }

        public DrugInfoVO GetDrugInfoByIRC(string irc)
        {
            return Read<DrugInfoVO>("drugs", irc);
        }

        /// <summary>
        /// Checks the fields the node needs; ErrorMessage is empty when the message is valid.
        /// </summary>
        public ValidationResultVO SepasValidator(DispensedPrescriptionsMessageVO message)
        {
            var result = new ValidationResultVO { MessageID = Guid.NewGuid().ToString() };
            var dispensed = message.Composition?.DispensedPrescriptions;
            string missing =
                string.IsNullOrEmpty(message.Person?.NationalCode) ? "Person.NationalCode" :
                message.Composition?.Admission?.AdmissionDate == null ? "Composition.Admission.AdmissionDate" :
                string.IsNullOrEmpty(message.Composition.Insurance?.Insurer?.Coded_string) ? "Composition.Insurance.Insurer" :
                dispensed?.MedicationDispensed == null || dispensed.MedicationDispensed.Length == 0 ? "Composition.DispensedPrescriptions.MedicationDispensed" :
                dispensed.MedicationDispensed.Any(m => string.IsNullOrEmpty(m.ProductCode?.Coded_string)) ? "MedicationDispensed.ProductCode" :
                dispensed.MedicationDispensed.Any(m => !(m.TotalNumber?.Magnitude > 0)) ? "MedicationDispensed.TotalNumber" : null;
            if (missing != null)
            {
                result.ErrorCategoryCritical = "Critical";
                result.ErrorCategoryType = "Validation";
                result.ErrorMessage = missing + " is missing or invalid.";
                result.ErrorDescription = "The node cannot accept a dispensed prescription without " + missing + ".";
                result.ErrorSolution = "Fill " + missing + " and send again.";
                result.NormalizedErrorMessage = "INVALID:" + missing;
            }
            return result;
        }

        /// <summary>
        /// Stores the message on the node and returns the identifiers it is kept under.
        /// </summary>
        public ResultVO SaveDispensedPrescription(DispensedPrescriptionsMessageVO message)
        {
            var result = new ResultVO
            {
                MessageUID = Guid.NewGuid().ToString(),
                CompositionUID = string.IsNullOrEmpty(message.MsgID?.CompositionUID) ? Guid.NewGuid().ToString() : message.MsgID.CompositionUID,
                patientUID = string.IsNullOrEmpty(message.MsgID?.PatientUID) ? Guid.NewGuid().ToString() : message.MsgID.PatientUID
            };
            var folder = Path.Combine(URL_SepasNode, "dispensed");
            Directory.CreateDirectory(folder);
            using (var stream = File.Create(Path.Combine(folder, result.MessageUID + ".xml")))
                new XmlSerializer(typeof(DispensedPrescriptionsMessageVO)).Serialize(stream, message);
            return result;
        }

        private DO_IDENTIFIER[] PrescriptionIdsOf(string personCode)
        {
            var folder = Path.Combine(URL_SepasNode, "prescriptions");
            if (!Directory.Exists(folder))
                return new DO_IDENTIFIER[0];
            return Directory.GetFiles(folder, "*_*.xml").OrderBy(f => f)
                .Select(f => Path.GetFileNameWithoutExtension(f))
                .Where(name => Read<MedicationPrescriptionsMessageVO>("prescriptions", name).Person?.NationalCode == personCode)
                .Select(name => name.Split(new[] { '_' }, 2))
                .Select(part => new DO_IDENTIFIER { Assigner = part[0], Issuer = part[0], ID = part[1], Type = "HID" })
                .ToArray();
        }

        private T Read<T>(string folder, string name) where T : class
        {
            var path = Path.Combine(URL_SepasNode, folder, name + ".xml");
            if (!File.Exists(path))
                return null;
            using (var stream = File.OpenRead(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
