/*
 * Editable email template record with a string Id capped at 450 characters and a Subject capped at
 * 600, plus Display labels for forms.
 */
using FenraRo.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class EmailTemplateDto : IDto
{
    [MaxLength(450)]
    public string Id { get; set; }

    [MaxLength(600)]
    [Display(Name = "Θέμα")]
    public string? Subject { get; set; }

    [Display(Name = "Περιγραφή")]
    public string Description { get; set; }

    [Display(Name = "Μήνυμα")]
    public string? Message { get; set; }

    public string? Keys { get; set; }
}
