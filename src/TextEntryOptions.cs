using System;

namespace SmartGlass
{
    /// <summary>
    /// Crosses to native code as a uint.
    /// </summary>
    [Flags]
    public enum TextEntryOptions : uint
    {
        AcceptsReturn = 1,
        IsPassword = 2,
    }
}
