/*
 * Entity DTO, tagged ErgazomenosLogariasmos, tying an Iban-attributed string and an optional
 * TrapezaId to one ErgazomenosId. It spans a required Apo and a nullable Eos.
 */
using FenraRo.AnthropinoDynamiko.Abstractions.Attributes;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

[EntityType("ErgazomenosLogariasmos")]
public class ErgazomenosLogariasmosDto : EntityDto<int>
{
    [Iban]
    public string? Iban { get; set; }

    public DateTime Apo { get; set; }
    public DateTime? Eos { get; set; }
    public string? Scholia { get; set; }
    public int ErgazomenosId { get; set; }
    public int? TrapezaId { get; set; }
}
