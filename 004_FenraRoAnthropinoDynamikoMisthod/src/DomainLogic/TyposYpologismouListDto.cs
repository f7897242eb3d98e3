/*
 * A row tagged with the EntityType name "TyposYpologismou". It carries an optional integer
 * KodikosTaldevel, text fields including Synartisi, and the IsStatheroPoso flag.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("TyposYpologismou")]
public class TyposYpologismouListDto : EntityDto<int>
{
    public int? KodikosTaldevel { get; set; }
    public string Onoma { get; set; }
    public string Perigrafi { get; set; }
    public string Synartisi { get; set; }
    public string Scholia { get; set; }
    public bool IsStatheroPoso { get; set; }
}
