/*
 * Supplies the payroll app's domain types through IDomainTypeProvider, with one getter per
 * category: Dms, report, Ekkremotita, email-notification and notification-job types. On its first
 * call for this instance, each getter runs the matching static initializer. That initializer
 * registers the parent app's types and then this app's into the DomainTypesCollection for that
 * category. The getter then stores GetAllList's result in a private field. Because
 * DomainTypesCollection is generic, each category reads its own static dictionary, so the five
 * caches never mix.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;

public class MisthodosiaDomainTypeProvider : IDomainTypeProvider
{
    public IEnumerable<DmsDomainType> GetDmsDomainTypes()
    {
        // Null means not yet loaded for this instance; the check is per instance, so each new
        // provider reruns the initializer once, which the TryAdd-based registration tolerates.
        if (_dmsDomainTypes == null)
        {
            MisthodosiaDmsDomainTypes.InitializeMisthodosiaDmsDomainTypes(); // Runs on first time only
            _dmsDomainTypes = DomainTypesCollection<DmsDomainType>.GetAllList();
        }
        return _dmsDomainTypes;
    }

    public IEnumerable<ReportDomainType> GetReportDomainTypes()
    {
        if (_reportDomainTypes == null)
        {
            MisthodosiaReportDomainTypes.InitMisthodosiaReportDomainTypes(); // Runs on first time only
            _reportDomainTypes = DomainTypesCollection<ReportDomainType>.GetAllList();
        }
        return _reportDomainTypes;
    }

    public IEnumerable<EkkremotitaDomainType> GetEkkremotitaDomainTypes()
    {
        if (_ekkremotitaDomainTypes == null)
        {
            MisthodosiaEkkremotitaDomainTypes.InitializeMisthodosiaEkkremotitaDomainTypes(); // Runs on first time only
            _ekkremotitaDomainTypes = DomainTypesCollection<EkkremotitaDomainType>.GetAllList();
        }
        return _ekkremotitaDomainTypes;
    }

    public IEnumerable<EmailNotificationDomainType> GetEmailNotificationDomainTypes()
    {
        if (_emailNotificationDomainTypes == null)
        {
            MisthodosiaEmailNotificationDomainTypes.InitializeMisthodosiaEmailNotificationDomainTypes();  // Runs on first time only
            _emailNotificationDomainTypes = DomainTypesCollection<EmailNotificationDomainType>.GetAllList();
        }
        return _emailNotificationDomainTypes;
    }

    public IEnumerable<NotificationJobDomainType> GetNotificationJobDomainTypes()
    {
        if (_notificationJobDomainTypes == null)
        {
            MisthodosiaNotificationJobDomainTypes.InitializeMisthodosiaNotificationJobDomainTypes(); // Runs on first time only
            _notificationJobDomainTypes = DomainTypesCollection<NotificationJobDomainType>.GetAllList();
        }
        return _notificationJobDomainTypes;
    }

    /// <summary>
    /// Cached results, one per category; each is set on its getter's first call and returned
    /// unchanged afterwards, without calling GetAllList again.
    /// </summary>
    IEnumerable<DmsDomainType> _dmsDomainTypes;
    IEnumerable<ReportDomainType> _reportDomainTypes;
    IEnumerable<EkkremotitaDomainType> _ekkremotitaDomainTypes;
    IEnumerable<EmailNotificationDomainType> _emailNotificationDomainTypes;
    IEnumerable<NotificationJobDomainType> _notificationJobDomainTypes;
}
