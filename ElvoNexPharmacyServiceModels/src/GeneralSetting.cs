/*
 * Keeps application settings as Parameter/Value pairs in GeneralSetting, keyed on Parameter.
 * Instance methods read, insert, update or delete the current entity through Transactions.Current,
 * and InsertOrUpdate chooses between insert and update by first trying Fill.
 */
using System.Collections.Generic;
using System.Linq;
using SSM.DatabaseManager;

namespace ElvoNex.Pharmacy.Service.Models
{
    [EditTransaction("GeneralSetting", EditAction = SSM.DatabaseManager.EditAction.All)]
    [SelectTransaction("GeneralSetting")]
    public class GeneralSetting
    {
        [PrimaryKey]
        [EditAction(EditAction.All)]
        public string Parameter { get; set; }

        [EditAction(EditAction.All)]
        public string Value { get; set; }

        /// <summary>
        /// Returns the bool from FillEntity, which InsertOrUpdate uses as its exists test.
        /// </summary>
        public bool Fill()
        {
            return Transactions.Current.FillEntity(this);
        }

        public void Update()
        {
            Transactions.Current.Update(this);
        }

        /// <summary>
        /// Filters with Equal on the key, so the list should hold at most one setting, or none.
        /// </summary>
        public static List<GeneralSetting> GetByParameter(string parameter)
        {
            return
                SelectTransaction<GeneralSetting>.Create()
                    .AddFilter(c => c.Parameter,parameter,SearchOperators.Equal)
                    .Fetch()
                    .ToList();
        }

        public void Save()
        {
            Transactions.Current.Insert(this);
        }

        public void Delete()
        {
            Transactions.Current.Delete(this);
        }

        public static void InsertOrUpdate(string parameter,string value)
        {
            GeneralSetting setting = new GeneralSetting() {Parameter = parameter};

            // Fill may overwrite Value on the probe entity, so the write below uses a fresh entity
            // carrying the new value.
            if (setting.Fill())
            {
                Transactions.Current.Update(new GeneralSetting(){Parameter = parameter,Value = value});
                // Returning here keeps an existing parameter from also being inserted.
                return;
            }
            Transactions.Current.Insert(new GeneralSetting() { Parameter = parameter, Value = value });
        }
    }
}
