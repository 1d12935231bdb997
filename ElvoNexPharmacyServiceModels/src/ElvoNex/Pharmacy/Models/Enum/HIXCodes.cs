/*
 * Calendar, language, unit and currency enums, each defining exactly one member.
 */
namespace ElvoNex.Pharmacy.Models.Enum
{
    public enum CalendarType
    {
        GREGORIAN
    }

    public enum Language
    {
        per
    }

    public enum UnitCode
    {
        U
    }

    public enum Currency
    {
        IRR
    }
}
