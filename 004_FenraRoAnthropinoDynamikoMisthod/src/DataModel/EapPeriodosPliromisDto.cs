/*
 * Lookup entity for an EAP payment period, with a numeric code and a description.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

public class EapPeriodosPliromisDto : EntityDto<int>
{
    public int KodikosEap { get; set; }
    public string Perigrafi { get; set; }
}
