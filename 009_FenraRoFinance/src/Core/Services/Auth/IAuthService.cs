/*
 * Reads and edits email templates held as EmailTemplateDetailDto, lists notification groups and
 * triggers a template sync; every member returns a Task, and single templates are looked up by
 * string code.
 */
using FenraRo.Auth.Core.Model.Dtos;

namespace FenraRo.Finance.Core.Services.Auth;

public interface IAuthService
{
    Task<List<EmailTemplateDetailDto>> GetEmailTemplatesAsync();

    Task<List<EmailTemplateDetailDto>> GetEmailTemplatesForFinanceNotificationsAsync();

    Task<EmailTemplateDetailDto> GetEmailTemplateAsync(string code);
        
    Task<List<NotificationGroupListDto>> GetNotificationGroupListsAsync();

    Task<EmailTemplateDetailDto> UpdateEmailTemplateAsync(EmailTemplateDetailDto templateDetailDto);
        
    Task EmailTemplateSyncAsync();
}
