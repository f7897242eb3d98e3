/*
 * Labels two kinds of stored file, numbered 1 and 2, with display names that ToDescription reads.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Abstractions.Model.Enums;

public enum DatabaseFileInfoType
{
    [Display(Name = "Email Template Layout")]
    EmailTemplateLayout = 1,

    [Display(Name = "Email Template Content")]
    EmailTemplateContent = 2,
}
