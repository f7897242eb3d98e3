/*
 * Hands out the personnel app's lists of domain types (DMS, report, pending-item, email
 * notification and notification job) through IDomainTypeProvider. Each getter works the same way:
 * on its first call it runs the matching static initializer, which registers types into the shared
 * static DomainTypesCollection<T>. It then stores that collection's GetAllList result in an
 * instance field and returns the stored list on every later call. The caches belong to the
 * instance, so each new provider instance runs the initializers once more.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

public class ProsopikoDomainTypeProvider : IDomainTypeProvider
{
    /// <summary>
    /// Null means the list has not been loaded yet; each field is set once by its getter and never
    /// cleared afterwards.
    /// </summary>
    private IEnumerable<DmsDomainType>? _dmsDomainTypes;
    private IEnumerable<ReportDomainType>? _reportDomainTypes;
    private IEnumerable<EkkremotitaDomainType>? _ekkremotitaDomainTypes;
    private IEnumerable<EmailNotificationDomainType>? _emailNotificationDomainTypes;
    private IEnumerable<NotificationJobDomainType>? _notificationJobDomainTypes;

    public IEnumerable<DmsDomainType> GetDmsDomainTypes()
    {
        if (_dmsDomainTypes == null)
        {
            // The initializer must run before GetAllList, because GetAllList reads the shared
            // static collection and would otherwise return only what earlier code had already
            // registered.
            ProsopikoDmsDomainTypes.InitializeProsopikoDmsDomainTypes();
            _dmsDomainTypes = DomainTypesCollection<DmsDomainType>.GetAllList();
        }
        return _dmsDomainTypes;
    }

    public IEnumerable<ReportDomainType> GetReportDomainTypes()
    {
        if (_reportDomainTypes == null)
        {
            ProsopikoReportDomainTypes.InitializeProsopikoReportDomainTypes();
            _reportDomainTypes = DomainTypesCollection<ReportDomainType>.GetAllList();
        }
        return _reportDomainTypes;
    }

    public IEnumerable<EkkremotitaDomainType> GetEkkremotitaDomainTypes()
    {
        if (_ekkremotitaDomainTypes == null)
        {
            ProsopikoEkkremotitaDomainTypes.InitializeProsopikoEkkremotitaDomainTypes();
            _ekkremotitaDomainTypes = DomainTypesCollection<EkkremotitaDomainType>.GetAllList();
        }
        return _ekkremotitaDomainTypes;
    }

    public IEnumerable<EmailNotificationDomainType> GetEmailNotificationDomainTypes()
    {
        if (_emailNotificationDomainTypes == null)
        {
            ProsopikoEmailNotificationDomainTypes.InitializeProsopikoEmailNotificationDomainTypes();
            _emailNotificationDomainTypes = DomainTypesCollection<EmailNotificationDomainType>.GetAllList();
        }
        return _emailNotificationDomainTypes;
    }

    public IEnumerable<NotificationJobDomainType> GetNotificationJobDomainTypes()
    {
        if (_notificationJobDomainTypes == null)
        {
            ProsopikoNotificationJobDomainTypes.InitializeProsopikoNotificationJobDomainTypes();
            _notificationJobDomainTypes = DomainTypesCollection<NotificationJobDomainType>.GetAllList();
        }
        return _notificationJobDomainTypes;
    }
}
