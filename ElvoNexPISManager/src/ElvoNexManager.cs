/*
 * Asks the ElvoNex sync service whether the pharmacy named by a stored code still has support, and
 * records the outcome as general settings. The code is read once, when the shared instance is
 * first built. Each CheckPharmacySupport call sends that code to the service, saves the returned
 * expiration and stores a SupportStatus as integer text.
 */
using ElvoNex.Pharmacy.Models;
using ElvoNex.Pharmacy.Service.Manager;
using System;
using System.Globalization;
using System.Linq;

namespace ElvoNex.PIS.Manager
{
    public class ElvoNexManager : BaseManager
    {
        private static ElvoNexManager _current;
        public string PharmacyCode { get; set; }

        /// <summary>
        /// Stored in ElvoNex_SupportStatus as integer text, so renumbering changes what saved
        /// values mean.
        /// </summary>
        public enum SupportStatus
        {
            Expired = 0,
            Contain = 1,
            Undefined = 2
        }

        public static ElvoNexManager Current
        {
            get
            {
                if (_current == null)
                    _current = new ElvoNexManager();
                return _current;
            }
        }

        public ElvoNexManager()
        {
            // The code is read only here, so a later change to the HIX_ElvoNexGuyCode setting is
            // not seen by an existing instance. When several matching rows exist, the first is
            // used.
            PharmacyCode = GeneralSetting.GetByParameter("HIX_ElvoNexGuyCode").FirstOrDefault().Value;
        }

        public SupportStatus CheckPharmacySupport()
        {
            var dates = ElvoNexSyncService.CheckSupport(PharmacyCode);
            if (dates != null)
            {
                GeneralSetting.InsertOrUpdate("ElvoNex_SupportExpiration", dates[1].ToString("d", new CultureInfo("en-US")));

                // Only the second returned date is used as the expiration. Because the comparison
                // is strict, an expiration equal to the current moment still counts as Contain.
                if (dates[1] < DateTime.Now)
                {
                    GeneralSetting.InsertOrUpdate("ElvoNex_SupportStatus", ((int)SupportStatus.Expired).ToString());
                    return SupportStatus.Expired;
                }
                else
                {
                    GeneralSetting.InsertOrUpdate("ElvoNex_SupportStatus", ((int)SupportStatus.Contain).ToString());
                    return SupportStatus.Contain;
                }
            }

            // A null reply writes Undefined but leaves any previously saved
            // ElvoNex_SupportExpiration in place.
            GeneralSetting.InsertOrUpdate("ElvoNex_SupportStatus", ((int)SupportStatus.Undefined).ToString());
            return SupportStatus.Undefined;
        }
    }
}
