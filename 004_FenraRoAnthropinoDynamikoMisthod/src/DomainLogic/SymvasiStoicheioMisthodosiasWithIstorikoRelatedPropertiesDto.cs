/*
 * Adds a Pososto value, flags for whether Poso and Pososto may be edited, and a
 * SynartisiTypouYpologismou string to the item DTO.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SymvasiStoicheioMisthodosiasWithIstorikoRelatedPropertiesDto : SymvasiStoicheioMisthodosiasDto
{
    public decimal Pososto { get; set; }
    public bool AllowEditPoso { get; set; }
    public bool AllowEditPososto { get; set; }
    public string SynartisiTypouYpologismou { get; set; }
}
