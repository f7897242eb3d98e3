/*
 * A DescriptionAttribute that reads its text from resources each time Description is read, not
 * when the attribute is built. The constructor only stores a ResourceManager for the given
 * resource type and the key, and the getter does the lookup.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    /// <summary>
    /// Description attribute for enumeration types which supports 
    /// resources for localizable applications
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        #region Private Fields
        private readonly string _resourceKey;
        private readonly ResourceManager _resource;
        #endregion

        public LocalizedDescriptionAttribute(String resourceKey, Type resourceType)
        {
            resourceType.GetProperty(resourceKey);
            this._resource = new ResourceManager(resourceType);
            this._resourceKey = resourceKey;
        }

        public override string Description
        {
            get
            {
                var description = "";
                // The el-GR culture is tried first; a null or whitespace result falls back to
                // GetString for the current UI culture.
                var res = _resource.GetString(_resourceKey, new CultureInfo("el-GR"));
                if (string.IsNullOrWhiteSpace(res))
                {
                    description = _resource.GetString(_resourceKey);
                }
                else
                {
                    description = res;
                }
                if (!string.IsNullOrWhiteSpace(description))
                    return description;
                // When both lookups give nothing, key Foo yields the visible marker [[Foo]]
                // instead of an empty description.
                return string.Format("[[{0}]]", _resourceKey);


            }
        }
    }
}
