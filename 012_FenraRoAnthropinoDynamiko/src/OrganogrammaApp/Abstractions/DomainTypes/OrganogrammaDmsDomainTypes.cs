using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes;

/// <summary>
/// The organisation chart's DmsDomainTypes, the base set that the staff and payroll modules extend.
/// The chart registers none of its own, so TypesDictionary holds what the modules add.
/// </summary>
public class OrganogrammaDmsDomainTypes : DomainTypesCollection<DmsDomainType>
{
    public static void InitializeOrganogrammaDmsDomainTypes()
    {
    }
}
