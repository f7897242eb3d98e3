using System;

namespace FenraRo.Core.EntityFramework.OptionDefinition
{
    /// <summary>
    /// Marks a class as a group of options; Label is its caption and CacheTag the key its values are cached under.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class OptDefinitionAttribute : Attribute
    {
        public string Label { get; set; }
        public string CacheTag { get; set; }
    }
}
