/*
 * Declares request payloads for bulk operations on employees and documents, holding data only.
 * Each of the three bulk wrappers pairs a list of ids with one generic request and a list of
 * per-employee requests. The per-employee types share a base class whose section flags all default
 * to true. Several DateTime fields default to DateTime.Now, which is read when the object is
 * constructed.
 */
using FenraRo.AnthropinoDynamiko.Abstractions.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

/// <summary>
/// This wrapper keeps its own document list, separate from the lists inside GenericLiksiRequest and
/// inside each ErgazomenoiRequest entry. The id list and the request list have no initializer and
/// stay null unless set.
/// </summary>
public class MazikiLiksiErgazomenonRequestDto
{
    public List<int> ErgazomenoiGiaLiksi { get; set; }

    public LiksiErgazomenouRequestDto GenericLiksiRequest { get; set; }
    public List<LiksiErgazomenouRequestDto> ErgazomenoiRequest { get; set; }

    public List<ErgazomenosEggrafoListDto> ErgazomenosEggrafoList { get; set; } = new();
}

/// <summary>
/// Unlike the other two wrappers, this one has no document list of its own. Documents appear here
/// only through the list in the per-employee base class.
/// </summary>
public class MazikiEpanenarksiErgazomenonRequestDto
{
    public List<int> ErgazomenoiGiaEpanenarksi { get; set; }

    public EpanenarksiErgazomenouRequestDto GenericEpanenarksiRequest { get; set; }
    public List<EpanenarksiErgazomenouRequestDto> ErgazomenoiRequest { get; set; }
}

public class MazikiParatasiErgazomenonRequestDto
{
    public List<int> ErgazomenoiGiaParatasi { get; set; }

    public ParatasiErgazomenouRequestDto GenericParatasiRequest { get; set; }
    public List<ParatasiErgazomenouRequestDto> ErgazomenoiRequest { get; set; }

    public List<ErgazomenosEggrafoListDto> ErgazomenosEggrafoList { get; set; } = new();
}

/// <summary>
/// Every flag starts true. A new instance, or a JSON payload that omits a flag, leaves that flag
/// true, so a caller must send false explicitly to turn one off.
/// </summary>
public abstract class LiksiParatasiErgazomenouRequestBaseDto
{
    public int ErgazomenosId { get; set; }
    public bool IsTopothetisiChecked { get; set; } = true;
    public bool IsOrarioChecked { get; set; } = true;

    public bool IsKartaOrometrisisChecked { get; set; } = true;
    public bool IsStoicheiaErganiChecked { get; set; } = true;
    public bool IsStoixeiaMisthodosiasChecked { get; set; } = true;
    public bool IsParametrosMisthodosiasChecked { get; set; } = true;
    public bool IsApdSymvasisChecked { get; set; } = true;
    public bool IsStoixeiaApdChecked { get; set; } = true;
    public bool IsLogariasmoiChecked { get; set; } = true;

    /// <summary>
    /// The list starts empty, so a new instance never holds null here, though a JSON null still
    /// overwrites it.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> ErgazomenosEggrafoList { get; set; } = new();
}

public class LiksiErgazomenouRequestDto : LiksiParatasiErgazomenouRequestBaseDto
{
    public TroposLiksisSymvasis? TroposLiksisSymvasis { get; set; }

    /// <summary>
    /// DateTime.Now is read at construction, so the default is local time with Kind Local and
    /// differs between instances built at different moments.
    /// </summary>
    public DateTime ImerominiaLiksis { get; set; } = DateTime.Now;

    /// <summary>
    /// Only this subtype has this flag; the extension and restart requests do not.
    /// </summary>
    public bool IsApospaseisChecked { get; set; } = true;
}

public class ParatasiErgazomenouRequestDto : LiksiParatasiErgazomenouRequestBaseDto
{
    public DateTime ImerominiaNeasLiksis { get; set; } = DateTime.Now;
    public DateTime ImerominiaEnarxisParatasis { get; set; } = DateTime.Now;
}

public class EpanenarksiErgazomenouRequestDto : LiksiParatasiErgazomenouRequestBaseDto
{
    public DateTime ImerominiaEnarksis { get; set; } = DateTime.Now;
    /// <summary>
    /// This default is read separately from the start date's Now, so the two can differ by a few
    /// ticks beyond the month. AddMonths clamps to the last day of the month, so a start of 31
    /// January gives 28 or 29 February.
    /// </summary>
    public DateTime ImerominiaLiksis { get; set; } = DateTime.Now.AddMonths(1);
}

/// <summary>
/// Every member is nullable, so an empty request carries no values. The dates come in Apo/Eos pairs
/// for three kinds of date.
/// </summary>
public class LipsiEggrafonRequestDto
{
    public List<int>? ErgazomenoiIds { get; set; }
    public List<int>? EidiEggrafonIds { get; set; }
    public List<int>? KatastasisEggrafon { get; set; }
    public DateTime? ApoImerominiaApantisisElegxou { get; set; }
    public DateTime? EosImerominiaApantisisElegxou { get; set; }
    public DateTime? ApoImerominiaProskomisis { get; set; }
    public DateTime? EosImerominiaProskomisis { get; set; }
    public DateTime? ApoImerominiaProtokollou { get; set; }
    public DateTime? EosImerominiaProtokollou { get; set; }
    public string? ArithmosProtokollou { get; set; }
}

public class MazikiAnathesiOrarionRequest
{
    public int OrarioId { get; set; }
    public List<int>? MonadesIds { get; set; }
    public bool MeYpagomenesMonades { get; set; }
    public DateTime ImerominiaApo { get; set; }
    /// <summary>
    /// Only the end date is nullable; the start always holds a value, DateTime.MinValue if it was
    /// never set.
    /// </summary>
    public DateTime? ImerominiaEos { get; set; }
    public List<int>? ErgazomenoiIds { get; set; }
}

public class MazikiEnarksiErgazomenouRequestDto
{
    public DateTime? ImerominiaAnazitisisErgani { get; set; } = DateTime.Now;
    // ↓ Για εμφάνιση μόνο όλων των εργαζομένων με έναρξη συμβάσεις εργασίας SD < ImerominiaAnazitisisErgani
    public bool? AnazitisiSeTrexousaKatastasi { get; set; } = false;

    public DateTime? ImerominiaAnoigmatosKartelon { get; set; }
    public PigiAntlisisErgazomenon? PigiAntlisisErgazomenon { get; set; }
    public bool EnimerosiStoixeionApoGovhub { get; set; }

    public bool AnoigmaSymvaseon { get; set; }
    public DateTime? ImerominiaLixisSymvasis { get; set; }
    public int? EidosSymvasisId { get; set; }
    public EidosApascholisis? EidosApascholisis { get; set; }
    public EidosErgazomenou? EidosErgazomenou { get; set; }
    public bool AnoigmaStoicheionSymvasis { get; set; }
    public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
    public int? PinakasKlimakionId { get; set; }
    public int? EidikotitaId { get; set; }
    public int? KladosId { get; set; }
    /// <summary>
    /// This is the only non-nullable enum among these fields, so it reads as the enum's zero value
    /// when unset.
    /// </summary>
    public TroposLeitourgiasYpologismou TroposLeitourgiasYpologismou { get; set; }
    public TyposAnaggeliasErgani? TyposAnaggeliasErgani { get; set; }

    public int? OrarioId { get; set; }
    public List<string> EpilegmenoiErgazomenoiAfms { get; set; }
    public List<ErgazomenosProsopikoExcel> ErgazomenoiExcel { get; set; }
}

//Διαχείριση Εγγράφων
public class MazikiProsthikiEggrafouRequestDto
{
    public AntistoixiEggrafon? AntistoixiEggrafon { get; set; }
    public int EidosEggrafouId { get; set; }
    public int? EkpaideutikoIdrimaId { get; set; }
    public string DmsDomainType { get; set; }
    public DateTime ImerominiaProskomisis { get; set; } = DateTime.Now;
    public DateTime ImerominiaElegxou { get; set; } = DateTime.Now;
    /// <summary>
    /// The explicit nulls match the defaults these members would have anyway.
    /// </summary>
    public DateTime? ImerominiaProtokollou { get; set; } = null;
    public string ArithmosProtokollou { get; set; } = null;
    public string Sxolia { get; set; }

    public YpiresiakiMetavoliDto EggrafiPym { get; set; }

    /// <summary>
    /// Φίλτρα που αφορούν στην επιλογή των εργαζομένων στους οποίους θα προστεθεί το ψηφιακό έγγραφο
    /// </summary>
    public OrganogrammaFiltersDto ErgazomenoiFilters { get; set; }
    /// <summary>
    /// This stays null unless assigned, as do ErgazomenoiFilters and EggrafiPym.
    /// </summary>
    public List<TaldevelByteArrayContentDto> EggrafaToUpload { get; set; }
}

public class PediaSymvasisErgazomenouApoErganiDto
{
    public string Afm { get; set; }
    public string EidosSymvasisErganiPerigrafi { get; set; }
    public string EidosApascholisisErganiPerigrafi { get; set; }
    public string EidosErgazomenouErganiPerigrafi { get; set; }
    public string EidikotitaErganiPerigrafi { get; set; }
}
