/*
 * Groups per-scope limit data under one API resource name and a reference date.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class ApiResourceOriaDto
{
    public string ApiResourceName { get; set; }
    public DateTime ImerominiaAnaforas { get; set; }
    public List<ApiScopeOrioOrganismoiDto> Scopes { get; set; }
}
