/*
 * One listing row for KleisimoTameiou: optional Grammatio and Triplotipo ids with display strings,
 * and dates and ranges kept as text.
 */
namespace FenraRo.Finance.Core.Abstractions.KleisimoTameiou;

public class KleisimoTameiouListDto
{
    public long? GrammatioId { get; set; }

    public string StoixeiaGrammatiou { get; set; }

    public long? TriplotipoId { get; set; }

    public string StoixeiaTriplotipou { get; set; }

    public string HmeromhniaEkdoshs { get; set; }

    public string AAApodeiksisApoEos { get; set; }

    public string HmerominiaApodeiksisApoEos { get; set; }
}
