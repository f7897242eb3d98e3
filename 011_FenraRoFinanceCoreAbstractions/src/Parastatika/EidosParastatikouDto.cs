/*
 * Data carrier for one EidosParastatikou record: an integer Id, a description, a set of
 * classification flags and an optional DecisionName.
 */
namespace FenraRo.Finance.Core.Abstractions.Parastatika;

public class EidosParastatikouDto
{
    public int Id { get; set; }

    public string EidosParastatikouPerigrafh { get; set; }

    /// <summary>
    /// Every flag here is a nullable bool, so consumers must treat null as a third state distinct
    /// from false.
    /// </summary>
    public bool? isMisthodotiki { get; set; }

    public bool? isKrathsh { get; set; }

    public bool? isPropliromi { get; set; }

    public bool? isReserved { get; set; }

    public bool? isUserDefined { get; set; }

    public bool? isPagiaProkatavoli { get; set; }

    public bool? isParagrafi { get; set; }

    public bool? isKaysima { get; set; }

    public string? DecisionName { get; set; }
}
