/*
 * Defines no job types; InitializeProsopikoNotificationJobDomainTypes only delegates to the
 * inherited Organogramma initializer and adds nothing.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class ProsopikoNotificationJobDomainTypes : OrganogrammaNotificationJobDomainTypes
{
    public static void InitializeProsopikoNotificationJobDomainTypes()
    {
        InitializeOrganogrammaNotificationJobDomainTypes();
    }
}
