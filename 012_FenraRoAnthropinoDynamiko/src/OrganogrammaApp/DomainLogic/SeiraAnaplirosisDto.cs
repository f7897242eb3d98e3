using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// One place in the order of the employees who fill in for a position.
/// </summary>
public class SeiraAnaplirosisDto : EntityDto<int>
{
    public int AnapliromeniThesiId { get; set; }
    public int AnaplirotiTopothetisiId { get; set; }
    public int AnaplirotiErgazomenosId { get; set; }
    public byte Seira { get; set; }
    public string AnaplirotiEponymo { get; set; }
    public string AnaplirotiOnoma { get; set; }
    public string AnaplirotiMonada { get; set; }
}
