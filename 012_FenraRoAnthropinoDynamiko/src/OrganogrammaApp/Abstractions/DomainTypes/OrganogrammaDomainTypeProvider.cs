/*
 * Answers the host for each of five kinds of domain type: DMS, report, Ekkremotita, email
 * notification and notification job. Each getter runs its static initializer on every call, not
 * just once, and then returns DomainTypesCollection<T>.GetAllList() for that kind. That collection
 * lives in a static generic class, so it is shared with any other code that uses the same type.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes;

/// <summary>
/// Hands the organisation chart's domain types to the host: each getter registers them and reads
/// the shared collection.
/// </summary>
public class OrganogrammaDomainTypeProvider : IDomainTypeProvider
{
    /// <summary>
    /// All five getters keep the same order, initializing first and reading second, so the list
    /// they return already holds this app's types.
    /// </summary>
    public IEnumerable<DmsDomainType> GetDmsDomainTypes()
    {
        OrganogrammaDmsDomainTypes.InitializeOrganogrammaDmsDomainTypes();
        return DomainTypesCollection<DmsDomainType>.GetAllList();
    }

    public IEnumerable<ReportDomainType> GetReportDomainTypes()
    {
        OrganogrammaReportDomainTypes.InitializeOrganogrammaReportDomainTypes();
        return DomainTypesCollection<ReportDomainType>.GetAllList();
    }

    public IEnumerable<EkkremotitaDomainType> GetEkkremotitaDomainTypes()
    {
        OrganogrammaEkkremotitaDomainTypes.InitializeOrganogrammaEkkremotitaDomainTypes();
        return DomainTypesCollection<EkkremotitaDomainType>.GetAllList();
    }

    public IEnumerable<EmailNotificationDomainType> GetEmailNotificationDomainTypes()
    {
        OrganogrammaEmailNotificationDomainTypes.InitializeOrganogrammaEmailNotificationDomainTypes();
        return DomainTypesCollection<EmailNotificationDomainType>.GetAllList();
    }

    public IEnumerable<NotificationJobDomainType> GetNotificationJobDomainTypes()
    {
        OrganogrammaNotificationJobDomainTypes.InitializeOrganogrammaNotificationJobDomainTypes();
        return DomainTypesCollection<NotificationJobDomainType>.GetAllList();
    }
}
