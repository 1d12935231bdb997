/*
 * Holds the prescription-level cost amounts of the message. generateModel fills the total,
 * technical, discount, payable-by-patient and automation amounts from the header, and sets tax,
 * subsidy, internetConfirmation and the other expense to zero.
 */
using ElvoNex.Pharmacy.Models;

namespace ElvoNex.Pharmacy.Service.Models
{
    public class HIXPrescriptionCostInfo
    {

        public Amount totalCost { get; set; }
        public Amount technicalCost { get; set; }
        public Amount discount { get; set; }
        public OtherExpense otherExpense { get; set; }
        public Amount tax { get; set; }
        public Amount payableByPatient { get; set; }
        public Amount automation { get; set; }
        public Amount subsidy { get; set; }
        public Amount internetConfirmation { get; set; }
        public HIXPrescriptionCostInfo()
        {
        }
    }
}
