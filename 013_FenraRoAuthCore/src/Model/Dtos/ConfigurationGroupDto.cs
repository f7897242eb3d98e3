/*
 * Groups configuration options under an id and description, with a sort order.
 */
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class ConfigurationGroupDto
{
    public string Id { get; set; }
    public string Description { get; set; }

    /// <summary>
    /// Defaults to 999, so a group with no order set sorts after any group given a smaller number.
    /// </summary>
    public int Ordering { get; set; } = 999;

    public List<ConfigurationOptionDto> Options { get; set; }
}
