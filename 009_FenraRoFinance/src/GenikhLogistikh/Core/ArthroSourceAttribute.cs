/*
 * Field attribute that names an Enums.ArthroSource. AllowMultiple lets one field list several, and
 * each has IsDefault true unless the usage sets it.
 */
using System;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class ArthroSourceAttribute:Attribute
    {
        public ArthroSourceAttribute(Enums.ArthroSource source)
        {
            this.Source = source;
        }
        public Enums.ArthroSource Source { get; set; }

        public bool IsDefault = true;

    }
}
