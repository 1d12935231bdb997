namespace ElvoNex.Pharmacy.Service.Models
{
    /// <summary>
    /// A prescription line exchanged with the SIO service. Each ...Specified flag marks whether its
    /// matching value is sent.
    /// </summary>
    public class SIOPrescriptionDetail
    {
        public long HeaderPrescriptionId { get; set; }

        /// <summary>
        /// کد ملی دارونیاز
        /// </summary>
        public string NationalNumber { get; set; }

        /// <summary>
        /// تعداد درخواست
        /// </summary>
        public int NumberOfRequest { get; set; }

        /// <summary>
        /// تعداد ارائه شده
        /// </summary>
        public int NmberOfDeliveredRequest { get; set; }

        /// <summary>
        /// مبلغ قابل پرداخت از سوی سازمان و بیمه ها
        /// </summary>
        public double MinistrationPayment { get; set; }
        /// <summary>
        /// No summary exists for this field. It is kept separate from MinistrationPayment.
        /// </summary>
        public double MinistrationInsurance { get; set; }

        /// <summary>
        /// مبلغ پرداختی بیمار
        /// </summary>
        public double PatientPayment { get; set; }



        /// <summary>
        /// Each flag must be set to true together with its value, or the value counts as absent.
        /// </summary>
        public bool MinistrationInsuranceSpecified { get; set; }
        public bool MinistrationPaymentSpecified { get; set; }
        public bool NumberOfDeliveredRequestSpecified { get; set; }
        public bool NumberOfRequestSpecified { get; set; }
        public bool patientPaymentSpecified { get; set; }
    }
}
