/*
 * Groups configuration options under an id; Ordering defaults to 999 when unset, and
 * ConfigurationOptions stays null until assigned.
 */
using System.Collections.Generic;

namespace FenraRo.Core.Models;

public class ConfigurationGroupDto
{
    public string Id { get; set; }

    public string Description { get; set; }

    public int Ordering { get; set; } = 999;

    public bool CanShowOptions { get; set; }

    public List<ConfigurationOptionDto> ConfigurationOptions { get; set; }
}
