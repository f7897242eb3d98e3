/*
 * Pairs ids with ready display strings for both sides: the filled position and its unit, and the
 * filler's placement, employee, names and unit. Apo always has a value; a null Eos leaves the
 * period open.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// An employee filling in for a position for a period.
/// </summary>
public class AnaplirosiDto : EntityDto<int>
{
    public int AnapliromeniThesiId { get; set; }
    public int AnaplirotiTopothetisiId { get; set; }
    public int AnaplirotiErgazomenosId { get; set; }
    public string AnaplirotiEponymo { get; set; }
    public string AnaplirotiOnoma { get; set; }
    public string AnaplirotiMonada { get; set; }
    public string AnapliromeniThesi { get; set; }
    public string AnapliromeniThesiMonada { get; set; }
    public DateTime Apo { get; set; }
    public DateTime? Eos { get; set; }
}
