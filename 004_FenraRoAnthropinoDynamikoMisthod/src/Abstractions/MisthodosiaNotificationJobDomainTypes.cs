/*
 * Declares the payroll app's two notification-job domain types and registers them in the
 * NotificationJobDomainType dictionary after the parent app's types.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;

public class MisthodosiaNotificationJobDomainTypes : ProsopikoNotificationJobDomainTypes
{
    /// <summary>
    /// The name argument lacks the Job suffix, but the registration key is the field name, which
    /// has it, so a dictionary lookup needs "ApodeixiPliromisJob".
    /// </summary>
    public static NotificationJobDomainType ApodeixiPliromisJob = new NotificationJobDomainType(1000,
                                                                                    "ApodeixiPliromis",
                                                                                    "Απόδειξη Πληρωμής",
                                                                                    HrApp.Misthodosia);

    public static NotificationJobDomainType VevaiosiFmyJob = new NotificationJobDomainType(2000,
                                                                                    "VevaiosiFmy",
                                                                                    "Βεβαίωση ΦΜΥ",
                                                                                    HrApp.Misthodosia);

    public static void InitializeMisthodosiaNotificationJobDomainTypes()
    {
        // Parent registration comes first; TryAdd keeps whatever entry is already under a key, so
        // repeat calls do not replace these instances.
        ProsopikoNotificationJobDomainTypes.InitializeProsopikoNotificationJobDomainTypes();
        DomainTypesCollection<NotificationJobDomainType>.TypesDictionary.TryAdd("ApodeixiPliromisJob", ApodeixiPliromisJob);
        DomainTypesCollection<NotificationJobDomainType>.TypesDictionary.TryAdd("VevaiosiFmyJob", VevaiosiFmyJob);
    }
}
