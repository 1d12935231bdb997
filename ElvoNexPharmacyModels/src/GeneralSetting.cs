/*
 * Stores named settings as Parameter/Value pairs keyed by Parameter. Instance methods read,
 * insert, update or delete one pair through Transactions.Current, and static helpers look settings
 * up or upsert one.
 */
using System.Collections.Generic;
using System.Linq;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Models
{
    [EditTransaction("GeneralSetting", EditAction = EditAction.All)]
    [SelectTransaction("GeneralSetting")]
    public class GeneralSetting
    {
        [PrimaryKey]
        [EditAction(EditAction.All)]
        public string Parameter { get; set; }

        [EditAction(EditAction.All)]
        public string Value { get; set; }

        public bool Fill()
        {
            return Transactions.Current.FillEntity<GeneralSetting>(this);
        }

        public void Update()
        {
            Transactions.Current.Update<GeneralSetting>(this);
        }

        /// <summary>
        /// Filters with a Like comparison rather than equality, so one call can return several
        /// settings.
        /// </summary>
        public static List<GeneralSetting> GetByParameter(string parameter)
        {
            var select = SelectTransaction<GeneralSetting>.Create();
            select.AddFilter(c => c.Parameter, parameter, SearchOperators.Like);
            var r = select.Fetch();
            return r.ToList();
        }


        public void Save()
        {
            Transactions.Current.Insert<GeneralSetting>(this);
        }
        public void Delete()
        {
            Transactions.Current.Delete<GeneralSetting>(this);
        }


        /// <summary>
        /// Probes with a fresh instance that holds only Parameter. If Fill finds a row it updates,
        /// otherwise it inserts, each time writing a new object with just Parameter and Value. For
        /// example, the first call for an unknown parameter inserts, and a second call updates it.
        /// </summary>
        public static void InsertOrUpdate(string parameter, string value)
        {
            var g = new GeneralSetting { Parameter = parameter };
            if (g.Fill())
                Transactions.Current.Update<GeneralSetting>(new GeneralSetting { Parameter = parameter, Value = value });
            else
                Transactions.Current.Insert<GeneralSetting>(new GeneralSetting { Parameter = parameter, Value = value });
        }
    }
}
