/*
 * Describes a compounded medication: its ingredients with amounts, a container name and a wage
 * amount.
 */
using System.Collections.Generic;

namespace ElvoNex.Pharmacy.Service.Models
{
    public class HIXCombinationalMedicationInfo
    {
        /// <summary>
        /// May be null when unset; nothing here creates the list.
        /// </summary>
        public List<IngredientInfo> ingredientsInfo { get; set; }
        public Name containerInfo { get; set; }
        public Amount wageInfo { get; set; }
    }

    public class IngredientInfo {
        public Name ingredientName { get; set; }
        public Quantity ingredientAmount { get; set; }

    }
}
