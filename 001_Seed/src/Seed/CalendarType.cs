namespace Seed
{
    /// <summary>
    /// Calendar a local notification is scheduled in; sent to the native SDK as its number.
    /// </summary>
    public enum CalendarType
    {
        GregorianCalendar = 0,
    }
}
