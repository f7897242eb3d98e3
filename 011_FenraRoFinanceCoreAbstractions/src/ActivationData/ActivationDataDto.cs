/*
 * Plain data shapes for activation data. An ActivationDataDto holds one OrganizationDto, one
 * SupportDto, a list of ContractDto, and Version and Datecreated strings. Each ContractDto lists
 * its own ProductDto entries. Every member is nullable, and every date is kept as a string rather
 * than a DateTime, so nothing here parses or checks a date format.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ActivationData;

public class OrganizationDto
{
    public string? Code { get; set; }
    public string? OtaId { get; set; }
    public string? Name { get; set; }
    public string? ShortName { get; set; }
    public string? AFM { get; set; }
    public string? Email { get; set; }
    public string? Address { get; set; }
    public string? TK { get; set; }
    public string? Phone { get; set; }
    public string? ContactPerson { get; set; }
}

public class SupportDto
{
    public string? Code { get; set; }
    public string? Name { get; set; }
    public string? AFM { get; set; }
    public string? Email { get; set; }
    public string? Phone { get; set; }
}

public class ProductDto
{
    public string? ProductId { get; set; }
    public string? ProductName { get; set; }
}

public class ContractDto
{
    public string? Title { get; set; }
    public string? AppFriendlyTitle { get; set; }
    public string? RequestDate { get; set; }
    public string? ActivationDate { get; set; }
    public string? ExpireDate { get; set; }
    public string? UpdatesEndDate { get; set; }
    public List<ProductDto>? Products { get; set; }
    public string? Id { get; set; }
}

/// <summary>
/// Nothing is initialized, so a freshly built ActivationDataDto has null Organization, Support and
/// ActiveContracts, and readers must check each level.
/// </summary>
public class ActivationDataDto
{
    public OrganizationDto? Organization { get; set; }
    public SupportDto? Support { get; set; }
    public List<ContractDto>? ActiveContracts { get; set; }
    public string? Version { get; set; }
    public string? Datecreated { get; set; }
}
