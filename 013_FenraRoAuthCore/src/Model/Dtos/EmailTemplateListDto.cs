/*
 * List-row shape for email templates: id, descriptive text, code, file path, template type and the
 * HasDefaulHtmlTemplate flag.
 */
using FenraRo.Auth.Core.Abstractions.Model.Enums;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class EmailTemplateListDto : IListDto
{
    public int Id { get; set; }

    public string? Description { get; set; }

    public string? SubjectEmail { get; set; }

    public string? Code { get; set; }

    public bool HasDefaulHtmlTemplate { get; set; }

    public string? FilePath { get; set; }

    public DatabaseFileInfoType EmailTemplateType { get; set; }
}
