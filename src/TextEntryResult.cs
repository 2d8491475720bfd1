namespace SmartGlass
{
    /// <summary>
    /// How the companion ended text entry; crosses from native code as a uint.
    /// </summary>
    public enum TextEntryResult : uint
    {
        Submitted = 1,
        Cancelled = 2,
    }
}
