namespace Seed
{
    /// <summary>
    /// State of a mail as the server sends it (mail.State): unread, read, attachment collected.
    /// </summary>
    enum eMailState
    {
        NoRead = 1,
        HasRead = 2,
        GotAttachment = 3
    }
}
