/*
 * Organization detail shape that exposes each of three id sets in two forms: an array and a
 * comma-joined string, both reading and writing one backing field. The string setters split on
 * commas and drop empty pieces. For the int sets they also parse each piece. The string getters
 * join the arrays back into text.
 */
using FenraRo.Auth.Core.Model.Dtos.Organizations;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace FenraRo.Auth.Core.Model.Dtos;

public class OrganizationDetailDto : OrganizationBasicInfoDto
{
    private string[] _roleIds;
    private int[] _apiScopesIds;
    private int[] _tagIds;

    /// <summary>
    /// Starting every set empty means the array getters return empty arrays, not null, before any
    /// assignment.
    /// </summary>
    public OrganizationDetailDto()
    {
        _roleIds = new string[] { };
        _apiScopesIds = new int[] { };
        _tagIds = new int[] { };
    }

    [Display(Name =
        "Οι χρήστες του οργανισμού πρέπει να έχουν email στο ιδιο domain με το email οργανισμού")]
    public bool RequireUsersWithSameEmailDomain { get; set; }

    [Display(Name = "Ρόλοι Οργανισμού")]
    public string[] RoleIds
    {
        get => _roleIds;
        set
        {
            _roleIds = value;
        }
    }

    [Display(Name = "Ρόλοι Χρήστη")]
    public string Roles
    {
        get => string.Join(",", _roleIds ?? new string[] { });
        set => _roleIds = value != null ? value.Split(',').Where(x => !String.IsNullOrEmpty(x)).ToArray() : null;
    }

    [Display(Name = "Api Scopes")]
    public int[] ApiScopesIds
    {
        get => _apiScopesIds;
        set
        {
            _apiScopesIds = value;
        }
    }

    [Display(Name = "Api Scopes")]
    public string ApiScopes
    {
        get => string.Join(",", _apiScopesIds ?? new int[] { });
        // Example: "3,,5" sets ApiScopesIds to [3, 5]. A piece such as "x" makes int.Parse throw a
        // FormatException. A null string leaves the array null, and the string getter then returns
        // an empty string.
        set => _apiScopesIds = value != null
            ? value.Split(',').Where(x => !string.IsNullOrEmpty(x)).Select(s => int.Parse(s)).ToArray()
            : null;
    }

    [Display(Name = "Api Scopes")]
    public int[] TagsIds
    {
        get => _tagIds;
        set
        {
            _tagIds = value;
        }
    }

    [Display(Name = "Api Scopes")]
    public string Tags
    {
        get => string.Join(",", _tagIds ?? new int[] { });
        set => _tagIds = value != null
            ? value.Split(',').Where(x => !string.IsNullOrEmpty(x)).Select(s => int.Parse(s)).ToArray()
            : null;
    }
}
