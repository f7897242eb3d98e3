/*
 * Entity DTO, tagged TroposEntaksis, with a required Perigrafi and an IsApospasi flag.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

[EntityType("TroposEntaksis")]
public class TroposEntaksisDto : EntityDto<int>
{
    public string Perigrafi { get; set; } = null!;

    public bool IsApospasi { get; set; }
}
