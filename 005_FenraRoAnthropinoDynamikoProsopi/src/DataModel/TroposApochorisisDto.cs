/*
 * Entity DTO, tagged TroposApochorisis, pairing a required Perigrafi with a TyposTropouApochorisis
 * value.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

[EntityType("TroposApochorisis")]
public class TroposApochorisisDto : EntityDto<int>
{
    public string Perigrafi { get; set; } = null!;

    public TyposTropouApochorisis TyposTropouApochorisis { get; set; }
}
