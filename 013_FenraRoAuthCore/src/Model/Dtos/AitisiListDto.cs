/*
 * Holds one row of a request list. It has the same core fields as the detail form plus display
 * names for the organization, scope, people and category.
 */
using System;
using FenraRo.Auth.Core.Extensions;
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.Model.Dtos;

public class AitisiListDto : AuditedEntityDto
{
    public int Id { get; set; }

    public AitisiStatus StatusAitisis { get; set; }
    /// <summary>
    /// Computed on every read from StatusAitisis through the ToDescription extension. It has no
    /// setter, so it always follows the current status value.
    /// </summary>
    public string StatusAitisisPerigrafi => StatusAitisis.ToDescription();
    public DateTime ImerominiaChrisisApo { get; set; }
    public DateTime ImerominiaChrisisEos { get; set; }
    public int PlithosKliseon { get; set; }
    public int OrganizationId { get; set; }
    public string OrganizationFullName { get; set; }
    public int ApiScopeId { get; set; }
    public string ApiScopeDisplayName { get; set; }
    public string ChristisAitonId { get; set; }
    public string ChristisAiton { get; set; }
    public string ChristisEgrisisAitisisId { get; set; }
    public string ChristisEgrisisAitisis { get; set; }
    public int AitisiKatigoriaId { get; set; }
    public string AitisiKatigoriaName { get; set; }
}
