using System;

namespace ZalveVex
{
    /// <summary>
    /// Marks a member that is not shown to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class HiddenAttribute : Attribute
    {
    }
}
