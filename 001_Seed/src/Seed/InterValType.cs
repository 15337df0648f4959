namespace Seed
{
    /// <summary>
    /// Repeat interval of a local notification; Null means it fires once. Sent to the native SDK as
    /// its number.
    /// </summary>
    public enum InterValType
    {
        Null = 0,
    }
}
