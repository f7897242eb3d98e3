/*
 * Builds a user from a JSON document of claims; the parameterless constructor leaves all
 * properties unset. Claims are read with GetProperty, so a missing claim throws
 * KeyNotFoundException, and only ergazomenosid is optional. FinanceMenuItemDto and
 * FinanceMenuResponse form a menu tree whose child lists start empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Security.Claims;

namespace FenraRo.Finance.Core.Abstractions.Xristes;

public class AuthServerUserDto
{
    public AuthServerUserDto()
    {
    }

    public AuthServerUserDto(JsonDocument dynamicUser)
    {
        // JsonElement.ToString gives a JSON string's value without quotes, and an empty string for
        // JSON null.
        Id = dynamicUser.RootElement.GetProperty("sub").ToString();
        Email = dynamicUser.RootElement.GetProperty("email").ToString();
        UserName = dynamicUser.RootElement.GetProperty("name").ToString();
        Afm = dynamicUser.RootElement.GetProperty("tin").ToString();
        var given_name = dynamicUser.RootElement.GetProperty("given_name").ToString();
        var family_name = dynamicUser.RootElement.GetProperty("family_name").ToString();
        // The space is always added, so "A" and "B" give "A B", and two empty parts give " ".
        FullName = given_name + " " + family_name;
        var role = dynamicUser.RootElement.GetProperty("role");
        // A single role value becomes a one-element array, so "r" gives ["r"]; an array keeps each
        // element in order.
        if (role.ValueKind == JsonValueKind.Array)
        {
            this.Roles = role.EnumerateArray().Select(x => x.ToString()).ToArray();
        }
        else
        {
            this.Roles = new[] { role.ToString() };
        }

        // ErgazomenosId stays null when the claim is missing, empty, not an int, or "0"; "42"
        // gives 42.
        if (dynamicUser.RootElement.TryGetProperty("ergazomenosid", out var ergazomenosIdElement))
        {
            var ergazomenosIdStr = ergazomenosIdElement.ToString();
            if (!string.IsNullOrEmpty(ergazomenosIdStr))
            {
                if (int.TryParse(ergazomenosIdStr, out var result))
                    this.ErgazomenosId = result;

                if (this.ErgazomenosId == 0)
                {
                    // treat 0 as null, because the client has inconsistent usage of 0 and null
                    ErgazomenosId = null;
                }
            }
        }

        AfmOrganismou = dynamicUser.RootElement.GetProperty("organization_tin").ToString();
        OrganizationId = dynamicUser.RootElement.GetProperty("organizationid").ToString();
        Organization = dynamicUser.RootElement.GetProperty("organization").ToString();
    }

    public string Id { get; set; }
    public string? FullName { get; set; }
    public string? Email { get; set; }
    public string? UserName { get; set; }
    public string? Afm { get; set; }
    public string[]? Roles { get; set; }
    public int? ErgazomenosId { get; set; }
    public string? AfmOrganismou { get; set; }
    public string? OrganizationId { get; set; }
    public string? Organization { get; set; }
}


/// <summary>
/// Menu tree node. Items holds the children and Visible starts true; HasAccess and the MinYear to
/// MaxYear range are plain values set by whoever builds the tree.
/// </summary>
public class FinanceMenuItemDto
{
    public string Key { get; set; }
    public string FullName { get; set; }
    public string DisplayName { get; set; }
    public bool HasAccess { get; set; }
    public string? ApiRelativePath { get; set; }
    public string LoadType { get; set; }
    public string? ExecRoutine { get; set; }
    public int MinYear { get; set; }
    public int MaxYear { get; set; }
    public IList<FinanceMenuItemDto> Items { get; set; } = new List<FinanceMenuItemDto>();
    public bool Visible { get; set; } = true;
}

public class FinanceMenuResponse : FenraRo.Core.Models.Http.Response
{
    public FinanceMenuResponse() => Items = new List<FinanceMenuItemDto>();
    public IList<FinanceMenuItemDto> Items { get; set; }
}
