/*
 * Declares a provider of five separate sequences of domain-type descriptors, one each of
 * DmsDomainType, ReportDomainType, EkkremotitaDomainType, EmailNotificationDomainType and
 * NotificationJobDomainType.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public interface IDomainTypeProvider
    {
        IEnumerable<DmsDomainType> GetDmsDomainTypes();
        IEnumerable<ReportDomainType> GetReportDomainTypes();
        IEnumerable<EkkremotitaDomainType> GetEkkremotitaDomainTypes();
        IEnumerable<EmailNotificationDomainType> GetEmailNotificationDomainTypes();
        IEnumerable<NotificationJobDomainType> GetNotificationJobDomainTypes();
    }
}
