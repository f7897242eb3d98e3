/*
 * Holds one editable request record. It covers status, a date range of use, a positive count and
 * the organization, scope, requester and registrar. Each date is checked against the other by the
 * DateCompare attribute, and audit fields come from AuditedEntityDto.
 */
using System;
using System.ComponentModel.DataAnnotations;
using FenraRo.Auth.Core.Messages;
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.Model.Dtos;

public class AitisiDetailDto : AuditedEntityDto
{
    public int Id { get; set; }
    public AitisiStatus StatusAitisis { get; set; }
    public string Perigrafi { get; set; }

    /// <summary>
    /// Checks that this date is on or before ImerominiaChrisisEos. nameof keeps the link valid if
    /// that property is renamed.
    /// </summary>
    [DateCompare(nameof(ImerominiaChrisisEos), DateCompareTypes.LessThanOrEquals,
        "H 'Ημερομηνία Χρήσης Από' πρέπει να είναι προγενέστερη της 'Ημερομηνία Χρήσης Έως'.", true)]
    public DateTime ImerominiaChrisisApo { get; set; }

    /// <summary>
    /// The mirror check: this date must be on or after ImerominiaChrisisApo, so equal dates pass
    /// both rules.
    /// </summary>
    [DateCompare(nameof(ImerominiaChrisisApo), DateCompareTypes.GreaterThanOrEquals,
        "H 'Ημερομηνία Χρήσης Έως' πρέπει να είναι μεταγενέστερη της 'Ημερομηνία Χρήσης Από'.", true)]
    public DateTime ImerominiaChrisisEos { get; set; }

    /// <summary>
    /// Allows only values from 1 up to Int32.MaxValue, so zero or any negative count fails
    /// validation.
    /// </summary>
    [Range(1, Int32.MaxValue)]
    public int PlithosKliseon { get; set; }
    public int OrganizationId { get; set; }

    public string OrganizationFullName { get; set; }

    public int ApiScopeId { get; set; }

    public string ChristisAitonId { get; set; }

    public string ChristisAitonName { get; set; }

    public string ChristisEgrisisAitisisId { get; set; }

    public string ChristisEgrisisAitisisName { get; set; }
    public int AitisiKatigoriaId { get; set; }
}
