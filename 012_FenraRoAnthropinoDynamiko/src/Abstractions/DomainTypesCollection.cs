/*
 * Keeps a static registry of enumeration entries keyed by type name, with lookups by name or Id
 * and sorted listings. The dictionary is a static member of a generic class, so each TDomainType
 * gets its own separate registry. That registry is filled by whatever code assigns or adds to
 * TypesDictionary before the lookups run.
 */
using FenraRo.AnthropinoDynamiko.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    /// <summary>
    /// Gets all Enum available as a dictionary keyed by type name with Enumeration as value holder of the enum properties
    /// </summary>
    public abstract class DomainTypesCollection<TDomainType>
           where TDomainType : Enumeration
    {
        public static Dictionary<string, TDomainType> TypesDictionary { get; set; } = new Dictionary<string, TDomainType>();
        public static TDomainType GetType(string typeName)
        {
            if (string.IsNullOrWhiteSpace(typeName) || !DomainTypesCollection<TDomainType>.TypesDictionary.ContainsKey(typeName))
            {
                // A blank or unregistered name returns default, which is null for these class
                // types, instead of throwing.
                return default(TDomainType);
            }
            return DomainTypesCollection<TDomainType>.TypesDictionary[typeName];
        }
        public static TDomainType GetTypeById(int id)
        {
            // This is a linear scan over the dictionary values, and it returns null when no entry
            // has the Id.
            return TypesDictionary.Values.FirstOrDefault(t => t.Id == id);
        }
        public static List<TDomainType> GetAllList() => TypesDictionary.Select(l => l.Value).OrderBy(v => v.Description).ToList();
        public static List<Pair<int, string>> GetAsPairsList() => TypesDictionary.Select(l => new Pair<int, string>(l.Value.Id, l.Value.Description)).OrderBy(v => v.Value).ToList();
    }

}
