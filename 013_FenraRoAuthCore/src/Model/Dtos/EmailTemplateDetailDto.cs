/*
 * Detail and property-tree shapes for an email template. EmailTemplateDetailDto carries the
 * template's settings, optional file data and a preview body. EmailTemplatePropertyDto nests
 * through its own PropertiesInfos list, so a model's properties can form a tree in which each node
 * records its short name, full name and type.
 */
using FenraRo.Auth.Core.Abstractions.Model.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class EmailTemplateDetailDto : IDetailDto
{
    public int Id { get; set; }

    public string? Description { get; set; }

    public string? SubjectEmail { get; set; }

    public string? Code { get; set; }

    public string? MobileMessage { get; set; }

    public string? SampleData { get; set; }

    public string? EmailTemplateFileName { get; set; }

    public bool IsDefaulHtmlTemplate { get; set; }

    public bool ClearBodyAfterSuccessfulSend { get; set; }

    public bool CanUseToNotificationJob { get; set; }

    public bool ShowToUsers { get; set; }

    public DatabaseFileInfoType EmailTemplateType { get; set; }

    public DateTime LastModified { get; set; }

    public string? FilePath { get; set; }

    public string? FileName { get; set; }

    public byte[]? FileContent { get; set; }

    public string TemplateBodyPreview { get; set; }

    /// <summary>
    /// AvailableModel starts as the text "[]", which is an empty array in JSON notation, so an
    /// unset value is never null.
    /// </summary>
    public string AvailableModel { get; set; } = "[]";

    /// <summary>
    /// PropertiesInfos has no initialiser and stays null until it is assigned.
    /// </summary>
    public List<EmailTemplatePropertyDto> PropertiesInfos { get; set; }
}

public class EmailTemplatePropertyDto
{
    public string PropertyName { get; set; }
    public string FullPropertyName { get; set; }
    public string PropertyType { get; set; }
    public List<EmailTemplatePropertyDto> PropertiesInfos { get; set; }
}
