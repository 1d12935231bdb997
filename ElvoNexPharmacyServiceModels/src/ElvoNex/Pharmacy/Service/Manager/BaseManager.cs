/*
 * Builds the sync web-service client that each manager instance uses, and converts between
 * Persian-calendar text and DateTime. The constructor reads the SRV_ElvoNexWSUrl setting through
 * GeneralSetting and sets the client's Url, so every new instance repeats that lookup. ToMiladi
 * parses day-first Persian date and time strings into a DateTime. The ToShamsi extension goes the
 * other way, formatting a DateTime as Persian-calendar date text or as plain time text.
 */
using System;
using System.Linq;
using ElvoNex.Pharmacy.Service.Models;

namespace ElvoNex.Pharmacy.Service.Manager
{
   public class BaseManager
    {

        public string ServiceName { get; private set; } = "ElvoNexPharmacyService";

        public ElvoNexSync.Service ElvoNexSyncService { get; set; }

        /// <summary>
        /// Reads the service URL from the SRV_ElvoNexWSUrl setting and falls back to the built-in
        /// address when the setting is missing or empty.
        /// </summary>
        public BaseManager()
        {
            string elvoNexWebserviceUrl = "";
            //لود سرویس
            if (GeneralSetting.GetByParameter("SRV_ElvoNexWSUrl").Any())
            {
                // When several settings share this parameter name, the first one returned is used.
                // A stored but empty Value still falls back to the built-in address.
                elvoNexWebserviceUrl = GeneralSetting.GetByParameter("SRV_ElvoNexWSUrl").FirstOrDefault().Value;
            }

            //لود سرویس
            ElvoNexSyncService = new ElvoNexSync.Service();
            ElvoNexSyncService.Url = (string.IsNullOrEmpty(elvoNexWebserviceUrl) ? "http://sync.vendor.example:1818/service.asmx" : elvoNexWebserviceUrl);
        }

        /// <summary>
        /// Parses a day-first "d/m/y", "d/m/y h:min:s" or "h:min:s" string whose date is in the
        /// Persian calendar, then converts it with PersianCalendar.ToDateTime. Example: "15/3/1402
        /// 10:20:30" gives day 15, month 3 and year 1402 at 10:20:30.
        /// </summary>
        public static DateTime ToMiladi(string dateTime)
        {
            if (string.IsNullOrWhiteSpace(dateTime))
                return DateTime.MinValue;

            int d = 0, m = 0, y = 0;

            // One split on slash, space and colon puts the date parts first and the time parts
            // after them. That is why the time indexes below shift by three when a date is
            // present.
            var parts = dateTime.Split('/', ' ', ':').Select(c => int.Parse(c)).ToArray();
            if (dateTime.Contains("/"))
            {
                d = parts[0];
                m = parts[1];
                y = parts[2];
            }

            int h = 0, min = 0, s = 0;
            if (dateTime.Contains(":"))
            {
                if (dateTime.Contains("/"))
                {
                    h = parts[3];
                    min = parts[4];
                    s = parts[5];
                }
                else
                {
                    h = parts[0];
                    min = parts[1];
                    s = parts[2];
                }
            }
            var persianCalendar = new System.Globalization.PersianCalendar();

            return persianCalendar.ToDateTime(y, m, d, h, min, s, 0);
        }
    }

    /// <summary>
    /// Which part of a DateTime ToShamsi writes.
    /// </summary>
    public enum DateMode
    {
        Date,
        Time
    }

    public static class DateTimeExtensions
    {
        /// <summary>
        /// The Persian-calendar date as "year/month/day", or the time as "hour:minute:second".
        /// </summary>
        public static string ToShamsi(this DateTime dateTime, DateMode mode)
        {
            var persianCalendar = new System.Globalization.PersianCalendar();
            // Parts are not zero-padded. Persian year 1402, month 3, day 5 gives "1402/3/5", and
            // 9:05:07 gives "9:5:7". The time branch reads the DateTime fields directly because
            // hours do not depend on the calendar.
            return mode == DateMode.Date
                ? string.Format("{0}/{1}/{2}", persianCalendar.GetYear(dateTime), persianCalendar.GetMonth(dateTime), persianCalendar.GetDayOfMonth(dateTime))
                : string.Format("{0}:{1}:{2}", dateTime.Hour, dateTime.Minute, dateTime.Second);
        }
    }
}
