/*
 * Field attribute that stores a System.Type in ProviderType. It neither checks nor creates that
 * type.
 */
using System;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ProviderAttribute:Attribute
    {
        public ProviderAttribute(Type providerType)
        {
            this.ProviderType = providerType; 
        }
        public Type ProviderType { get; set; }
    }
}
