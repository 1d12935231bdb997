/*
 * Holds coded terms of several kinds, such as frequency, route, insurer and shape, keyed by Code
 * together with Type. The static queries build a SelectTransaction, add Equal filters, call Fetch
 * and read Entities. List queries return an empty list when nothing matches, single lookups return
 * null, and the list writers skip null or empty input without touching the database.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("MedicationTerminology", EditAction = EditAction.All)]
    [SelectTransaction("MedicationTerminology")]
    public class MedicationTerminology
    {
        /// <summary>
        /// Each value carries a Description with its display text; undefined is 0, so a Type that
        /// is never set holds it.
        /// </summary>
        public enum TerminologyType
        {
            [Description("تعریف نشده")]
            undefined = 0,
            [Description("تواتر دارویی")]
            Frequency = 1,
            [Description("طریقه مصرف")]
            Route = 2,
            [Description("سازمانهای بیمه")]
            InsuranceType = 3,
            [Description("صندوق بیمه")]
            InsuranceBoxType = 4,
            [Description("شکل دارو")]
            Shape = 5,
            [Description("میزان تحصیلات")]
            EducationLevel = 6,
            [Description("مذهب")]
            Religion = 7,
            [Description("شغل")]
            Job = 8,
            [Description("ملیت")]
            Nationality = 9
        }

        [PrimaryKey]
        [EditAction(EditAction.All)]
        public string Code { get; set; }

        [EditAction(EditAction.All)]
        public string Alias { get; set; }

        [EditAction(EditAction.All)]
        public string Term { get; set; }

        [EditAction(EditAction.All)]
        public string PersianMeaning { get; set; }

        /// <summary>
        /// Type is the second member marked as primary key, so the same Code may appear once per
        /// Type.
        /// </summary>
        [EditAction(EditAction.All)]
        [PrimaryKey]
        public TerminologyType Type { get; set; }

        [EditAction(EditAction.All)]
        public string TerminologyId { get; set; }


        /// <summary>
        /// Runs with no filter, so it returns every term of every type.
        /// </summary>
        public static List<MedicationTerminology> GetAll()
        {
            var select = new SelectTransaction<MedicationTerminology>();
            select.Fetch();
            return select.Entities.Any() ? select.Entities.ToList() : new List<MedicationTerminology>();
        }

        public static List<MedicationTerminology> GetAll(TerminologyType type)
        {
            var select = new SelectTransaction<MedicationTerminology>().AddFilter(x => x.Type, type, SearchOperators.Equal);
            select.Fetch();
            return select.Entities.Any() ? select.Entities.ToList() : new List<MedicationTerminology>();
        }

        /// <summary>
        /// A null or empty list makes no call at all; otherwise the whole list goes to InsertRange
        /// in one call.
        /// </summary>
        public static void Save(List<MedicationTerminology> mtList)
        {
            if (mtList != null && mtList.Count > 0)
                Transactions.Current.InsertRange<MedicationTerminology>(mtList);
        }

        public static void Update(List<MedicationTerminology> mtList)
        {
            if (mtList != null && mtList.Count > 0)
                Transactions.Current.UpdateRange<MedicationTerminology>(mtList);
        }


        /// <summary>
        /// Term is not part of the key, so several rows can match; FirstOrDefault takes the first
        /// one returned.
        /// </summary>
        public static MedicationTerminology GetByTypeAndTerm(TerminologyType type, string term)
        {
            var select = new SelectTransaction<MedicationTerminology>().AddFilter(x => x.Type, type, SearchOperators.Equal)
                 .AddFilter(x => x.Term, term, SearchOperators.Equal);
            select.Fetch();
            return select.Entities.Any() ? select.Entities.FirstOrDefault() : null;
        }

        /// <summary>
        /// Filters on both key members, Type and Code.
        /// </summary>
        public static MedicationTerminology GetByTypeAndCode(TerminologyType type, string code)
        {
            var select = new SelectTransaction<MedicationTerminology>().AddFilter(x => x.Type, type, SearchOperators.Equal)
                 .AddFilter(x => x.Code, code, SearchOperators.Equal);
            select.Fetch();
            return select.Entities.Any() ? select.Entities.FirstOrDefault() : null;
        }
    }
}
