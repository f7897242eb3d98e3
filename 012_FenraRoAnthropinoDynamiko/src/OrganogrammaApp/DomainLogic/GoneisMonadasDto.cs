/*
 * Wraps a GoneasMonadasDto list that starts empty rather than null.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class GoneisMonadasDto
{
    public List<GoneasMonadasDto> Goneis { get; set; } = new();
}
