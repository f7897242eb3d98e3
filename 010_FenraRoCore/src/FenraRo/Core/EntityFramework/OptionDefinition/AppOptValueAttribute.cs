using System;

namespace FenraRo.Core.EntityFramework.OptionDefinition
{
    /// <summary>
    /// An option value shared by all users of the application; Encrypted values are stored encrypted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AppOptValueAttribute : Attribute
    {
        public string Label { get; set; }
        public string CacheTag { get; set; }
        public bool Encrypted { get; set; }
    }
}
