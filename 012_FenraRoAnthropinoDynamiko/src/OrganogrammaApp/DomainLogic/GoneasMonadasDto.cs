/*
 * One entry of GoneisMonadasDto.Goneis: an id plus the code, unit and unit-kind texts.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class GoneasMonadasDto
{
    public int GoneasId { get; set; }
    public string Kodikos { get; set; }
    public string Monada { get; set; }
    public string EidosMonadas { get; set; }
}
