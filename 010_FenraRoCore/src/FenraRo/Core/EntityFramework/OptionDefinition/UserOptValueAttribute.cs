using System;

namespace FenraRo.Core.EntityFramework.OptionDefinition
{
    /// <summary>
    /// An option value kept per user; FromString marks a value stored as text and converted when read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UserOptValueAttribute : Attribute
    {
        public string Label { get; set; }
        public string CacheTag { get; set; }
        public bool FromString { get; set; }
    }
}
