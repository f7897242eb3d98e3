using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes;

/// <summary>
/// The organisation chart's NotificationJobDomainTypes, the base set that the staff and payroll modules extend.
/// The chart registers none of its own, so TypesDictionary holds what the modules add.
/// </summary>
public class OrganogrammaNotificationJobDomainTypes : DomainTypesCollection<NotificationJobDomainType>
{
    public static void InitializeOrganogrammaNotificationJobDomainTypes()
    {
    }
}
