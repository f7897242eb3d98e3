/*
 * Plain data holder for a Doy record: an int Id plus nullable string fields, including a Version
 * string.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions;

public class DoyDto
{
    public int Id { get; set; }
    public string? Perigrafi { get; set; }
    public string? Kodikos { get; set; }
    public string? Tilefono { get; set; }
    public string? Fax { get; set; }
    public string? Diefthinsi { get; set; }
    public string? Version { get; set; }
}
