/*
 * Registers five webhook definitions with the manager of the given context. Each name comes from
 * nameof on a FinAppWebHookNames constant, so the registered name is the constant's identifier,
 * such as "XkeChanged", and not its Greek string value. OfeiletisDeleted also gets a Greek
 * description, and the last three definitions each get a "TelosTag" filter.
 */
using FenraRo.WebHooks.Models;
using FenraRo.WebHooks.Services;

namespace FenraRo.Finance.Core.WebHooks
{
    public class FinAppWebHookDefinitionProvider : WebhookDefinitionProvider
    {
        public override void SetWebhooks(IWebhookDefinitionContext context)
        {
            context.Manager.Add(new WebhookDefinition(nameof(FinAppWebHookNames.OfeiletisCreatedOrUpdated)));
            context.Manager.Add(new WebhookDefinition(nameof(FinAppWebHookNames.OfeiletisMerged)));

            context.Manager.Add(new WebhookDefinition(nameof(FinAppWebHookNames.OfeiletisDeleted), "Ο οφειλέτης διαγράφηκε", "..."));

            var filters = new List<WebhookDefinitionFilter>
            {
                new("TelosTag", "Διακριτικό εφαρμογής (telosTag)")
            };

            context.Manager.Add(new WebhookDefinition(nameof(FinAppWebHookNames.XkeChanged), "Η εγγραφη του χρηματικού καταλόγου άλλαξε", "...", filters));

            // A new filter list is built for each definition, so no two definitions share a list
            // instance.
            filters = new List<WebhookDefinitionFilter>
            {
                new("TelosTag", "Διακριτικό εφαρμογής (telosTag)")
            };

            context.Manager.Add(new WebhookDefinition(nameof(FinAppWebHookNames.OikothenEggrafiChanged), "Η εγγραφη του οίκοθεν άλλαξε", "...", filters));

            filters = new List<WebhookDefinitionFilter>
            {
                new("TelosTag", "Διακριτικό εφαρμογής (telosTag)")
            };

            context.Manager.Add(new WebhookDefinition(nameof(FinAppWebHookNames.PraxiEidopoiisisCreated), "Η δημιουργία της πράξης ειδοποίησης ολοκληρώθηκε", "...", filters));
        }
    }
}
