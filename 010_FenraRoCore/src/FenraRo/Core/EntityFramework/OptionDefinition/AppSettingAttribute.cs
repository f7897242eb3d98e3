using System;

namespace FenraRo.Core.EntityFramework.OptionDefinition
{
    /// <summary>
    /// An application-wide setting. Key names the stored value when it differs from the property name,
    /// ColumnName the column it is read from; Encrypted values are stored encrypted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AppSettingAttribute : Attribute
    {
        public string Label { get; set; }
        public string CacheTag { get; set; }
        public string Key { get; set; }
        public string ColumnName { get; set; }
        public bool Encrypted { get; set; }
    }
}
