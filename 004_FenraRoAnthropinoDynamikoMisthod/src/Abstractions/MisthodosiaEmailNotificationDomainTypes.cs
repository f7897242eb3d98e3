/*
 * Declares the payroll app's two email-notification domain types and registers them in the
 * EmailNotificationDomainType dictionary, after the parent app's types, under keys equal to their
 * name arguments.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;




public class MisthodosiaEmailNotificationDomainTypes : ProsopikoEmailNotificationDomainTypes
{
    /// <summary>
    /// The boolean fifth argument is true for both types here. Ids 1000 and 2000 live in the
    /// email-notification dictionary, apart from the DmsDomainType entries that reuse the names
    /// ApodeixiPliromis and VevaiosiFmy.
    /// </summary>
    public static EmailNotificationDomainType ApodeixiPliromis = new EmailNotificationDomainType(1000,
                                                                                    "ApodeixiPliromis",
                                                                                    "Απόδειξη Πληρωμής",
                                                                                    HrApp.Misthodosia,
                                                                                    true);
    public static EmailNotificationDomainType VevaiosiFmy = new EmailNotificationDomainType(2000,
                                                                                    "VevaiosiFmy",
                                                                                    "Βεβαίωση ΦΜΥ",
                                                                                    HrApp.Misthodosia,
                                                                                    true);

    public static void InitializeMisthodosiaEmailNotificationDomainTypes()
    {
        // Runs first so the parent's types are registered before these; TryAdd keeps earlier
        // entries when the method is called again.
        ProsopikoEmailNotificationDomainTypes.InitializeProsopikoEmailNotificationDomainTypes();
        DomainTypesCollection<EmailNotificationDomainType>.TypesDictionary.TryAdd("ApodeixiPliromis", ApodeixiPliromis);
        DomainTypesCollection<EmailNotificationDomainType>.TypesDictionary.TryAdd("VevaiosiFmy", VevaiosiFmy);

    }
}
