/*
 * Adds no types of its own: its initializer only calls
 * InitializeOrganogrammaEmailNotificationDomainTypes, giving this module an entry point to the
 * base registrations.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ProsopikoEmailNotificationDomainTypes : OrganogrammaEmailNotificationDomainTypes
    {
        public static void InitializeProsopikoEmailNotificationDomainTypes()
        {
            InitializeOrganogrammaEmailNotificationDomainTypes();
        }
    }
}
