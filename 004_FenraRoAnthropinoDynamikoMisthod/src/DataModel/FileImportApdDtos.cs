/*
 * Plain data-transfer shapes with no behaviour beyond default values and two computed properties.
 * They cover request/response pairs that pair a record id with a list of related ids, header, list
 * and line shapes for that record, template shapes, import result shapes, and small total and
 * error holders. Most classes derive from EntityDto<int> and so carry the key defined there. The
 * DataAnnotations length attributes on ApdArcheioDto only take effect where something runs
 * validation over them, such as model binding or Validator, so assigning an over-long string does
 * not fail by itself. Many lists start out empty so callers can add items without a null check,
 * though several are still declared nullable.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

#region AddYpologismersApdFormElegxoi
/// <summary>
/// Pairs ApdArcheioId with a nullable YpologismoiMisthodosiasIds list. A handler has to cope with
/// null as well as an empty list, and nothing here rejects duplicate ids.
/// </summary>
public class AddYpologismousErgazomenonInApdArcheioRequest
{
        public int ApdArcheioId { get; set; }

        public List<int>? YpologismoiMisthodosiasIds { get; set; }
}

public class AddYpologismousErgazomenonInApdArcheioResponse
{
        /// <summary>
        /// Defaults to true, so a response built without touching Done reports true. A handler must
        /// set it to false explicitly to report anything else.
        /// </summary>
        public bool Done { get; set; } = true;
}
#endregion

#region DeletedYpologismousMisthodosiasInApdArcheio
/// <summary>
/// Same shape as AddYpologismousErgazomenonInApdArcheioRequest: a record id plus a nullable id
/// list.
/// </summary>
public class DeletedYpologismousMisthodosiasInApdArcheioRequest
{
        public int ApdArcheioId { get; set; }

        public List<int>? YpologismoiMisthodosiasIds { get; set; }
}

public class DeletedYpologismousMisthodosiasInApdArcheioResponse
{
        /// <summary>
        /// Same default-true behaviour as the add response above.
        /// </summary>
        public bool Done { get; set; } = true;
}
#endregion

#region ApdArcheioDto
/// <summary>
/// The totals on this header are plain settable values. They are not computed here from
/// YpologismoiMisthodosiasArxeiou, so they match the line items only if the caller fills them that
/// way.
/// </summary>
public class ApdArcheioDto : EntityDto<int>
{
        public string? Perigrafi { get; set; }

        public ApdPeriodosDilosis ApdPeriodosDilosis { get; set; }

        public ApdKatigoria ApdKatigoria { get; set; }

        /// <summary>
        /// MinLength(1) together with MaxLength(1) demands exactly one character when a value is
        /// present. Null still passes, because these attributes treat null as valid.
        /// </summary>
        [MinLength(1)]
        [MaxLength(1)]
        public string? TyposEngrafis { get; set; }

        public ApdTyposDilosis TyposDilosis { get; set; }


        /// <summary>
        /// Exactly three characters when set, by the same paired-attribute rule as TyposEngrafis.
        /// </summary>
        [MinLength(3)]
        [MaxLength(3)]
        public string? YpokatastimaΙKAΥpovolis { get; set; }

        [MaxLength(50)]
        public string? OnomasiaYpokatastimatos { get; set; }

        [MaxLength(80)]
        public string? EponimiaEpixirisis { get; set; }

        [MaxLength(30)]
        public string? OnomaEpixirmatia { get; set; }

        [MaxLength(30)]
        public string? PatronimoEpixirmatia { get; set; }

        [MaxLength(10)]
        public string? AME { get; set; }

        /// <summary>
        /// Only an upper bound of 9; shorter and empty values also pass.
        /// </summary>
        [MaxLength(9)]
        public string? AFM { get; set; }

        [MaxLength(50)]
        public string? Odos { get; set; }

        [MaxLength(10)]
        public string? Arithmos { get; set; }

        [MaxLength(5)]
        public string? TK { get; set; }

        [MaxLength(30)]
        public string? Poli { get; set; }

        /// <summary>
        /// ApoMina, ApoEtos, EosMina and EosEtos are plain ints with no range attributes. Any
        /// value, including 0 or a negative, passes through this class unchanged.
        /// </summary>
        public int ApoMina { get; set; }

        public int ApoEtos { get; set; }

        public int EosMina { get; set; }

        public int EosEtos { get; set; }

        public int SinoloHmeronAsfalisis { get; set; }

        /// <summary>
        /// The totals are decimal, so sums keep exact base-10 fractions without binary
        /// floating-point rounding; each starts at 0.
        /// </summary>
        public decimal SinoloApodoxon { get; set; }

        public decimal SinoloKatavliteonEisforon { get; set; }

        public decimal SinoloKratiseon { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue rather than null.
        /// HmerominiaPavsisErgasion below is nullable and can be absent.
        /// </summary>
        public DateTime HmerominiaYpobolis { get; set; }

        public DateTime? HmerominiaPavsisErgasion { get; set; }

        [MaxLength(30)]
        public string? KenoPedio { get; set; }

        /// <summary>
        /// This value alone drives IsArcheioKleidomeno.
        /// </summary>
        public string? ArithmosYpovolis { get; set; }

        /// <summary>
        /// Several ids are held in a single string rather than a list. The separator format is set
        /// by whatever code writes and parses it.
        /// </summary>
        public string? OmadesMisthodosiasIds { get; set; }

        public string? EidiSymvasisIds { get; set; }

        /// <summary>
        /// Defaults to true, so a new instance has this flag on unless a caller clears it.
        /// </summary>
        public bool ElegxosSimfonaMeTiKatigoriaApdEidousSimvasis { get; set; } = true;

        /// <summary>
        /// Computed on every read and never stored: true when ArithmosYpovolis contains any
        /// non-whitespace character. For example null, "" and "   " give false, while "A1" gives
        /// true. It has no setter, so it changes only through ArithmosYpovolis.
        /// </summary>
        public bool IsArcheioKleidomeno
        {
                get { return !string.IsNullOrWhiteSpace(ArithmosYpovolis); }
        }

        public int ErgodotisId { get; set; }

        /// <summary>
        /// Starts as an empty list but is declared nullable, so callers may still assign null.
        /// </summary>
        public List<ApdArcheioYpologismosMisthodosiasDto>? YpologismoiMisthodosiasArxeiou { get; set; } = new();

}

#endregion

#region ApdArcheioListDto

/// <summary>
/// Row shape for listing, in which each enum travels with a separate description string filled by
/// whoever builds the row. YpologismoiMisthodosiasArxeiou has no initialiser here, so it stays null
/// unless set.
/// </summary>
public class ApdArcheioListDto : EntityDto<int>
{
        public string? Perigrafi { get; set; }

        public ApdPeriodosDilosis ApdPeriodosDilosis { get; set; }

        public string? ApdPeriodosDilosisDescription { get; set; }

        public ApdKatigoria ApdKatigoria { get; set; }

        public string? ApdKatigoriaDescription { get; set; }

        public ApdTyposDilosis TyposDilosis { get; set; }

        public string? TyposDilosisDescription { get; set; }

        public DateTime HmerominiaYpobolis { get; set; }

        public string? ArithmosYpovolis { get; set; }

        /// <summary>
        /// Same whitespace rule as ApdArcheioDto.IsArcheioKleidomeno, applied to this row's own
        /// ArithmosYpovolis.
        /// </summary>
        public bool IsArcheioKleidomeno { get { return !string.IsNullOrWhiteSpace(ArithmosYpovolis); } }

        public string? OmadesMisthodosiasIds { get; set; }

        public string? OmadesMisthodosiasPerigrafi { get; set; }

        /// <summary>
        /// A supplied count, not derived from YpologismoiMisthodosiasArxeiou.Count.
        /// </summary>
        public int PlithosEggrafon { get; set; }

        public string? Ergodotis { get; set; }

        public List<ApdArcheioYpologismosMisthodosiasDto>? YpologismoiMisthodosiasArxeiou { get; set; }
}
#endregion

#region ApdArcheioStoicheioDto

/// <summary>
/// A line of amounts linked to its owner through ApdArcheioErgazomenosId.
/// FlatternApdArcheioStoicheioDto below repeats these same fields together with identity fields.
/// </summary>
public class ApdArcheioStoicheioDto : EntityDto<int>
{
        public string? ArithmosParartimatos { get; set; }

        public string? KADParartimatos { get; set; }

        public bool PliresOrario { get; set; }

        public bool ApasxoliteOlesTisErgasimes { get; set; }

        public int PlithosKiriakonPouErgastike { get; set; }

        /// <summary>
        /// The nullable id is carried alongside the matching Kodikos string. Nothing links the two,
        /// so a line can hold a code without an id or an id without a code.
        /// </summary>
        public int? IkaPaketoKalypsisId { get; set; }

        public string? IkaPaketoKalypsisKodikos { get; set; }

        public string? IkaEidikotitaKodikos { get; set; }

        public string? IkaEidikiPeriptosiKodikos { get; set; }

        public int Minas { get; set; }

        public int Etos { get; set; }

        public DateTime? HmerominiaApo { get; set; }

        public DateTime? HmerominiaEos { get; set; }

        public string? TiposApodoxon { get; set; }

        public int HmeresAsfalisis { get; set; }

        /// <summary>
        /// Hmeromisthio, Apodoxes and the contribution amounts are independent settable values. No
        /// property here derives one from another, so keeping them consistent is up to the code
        /// that fills the line.
        /// </summary>
        public decimal Hmeromisthio { get; set; }

        public decimal Apodoxes { get; set; }

        public decimal KratisisErgazomenou { get; set; }

        public decimal EisforesErgodoti { get; set; }

        public decimal PosoEpidotisisAsfalismenou { get; set; }

        public decimal EpidotisiErgodotiPososto { get; set; }

        public decimal EpidotishErgodotiPoso { get; set; }

        public decimal KatabliteesEisfores { get; set; }

        public int ApdArcheioErgazomenosId { get; set; }
}
#endregion

#region YpologismosMisthodosiasErgazomenoiApdArcheioDto/ YpologismosMisthodosiasErgazomenoiApdArcheioList
/// <summary>
/// Link row joining an ApdArcheioId to a YpologismosMisthodosiasId. The ids and the optional
/// navigation objects are not kept in step by this class.
/// </summary>
public class ApdArcheioYpologismosMisthodosiasDto : EntityDto<int>
{
        public int ApdArcheioId { get; set; }

        public int YpologismosMisthodosiasId { get; set; }

        public bool ApenergopoiisiElegxouPosonAsthenion { get; set; }

        public DateTime? DateCalculated { get; set; }

        #region Navigation
        /// <summary>
        /// Points back to ApdArcheioDto, whose YpologismoiMisthodosiasArxeiou list holds rows of
        /// this type. If both sides are set the object graph is cyclic, and a serializer walking it
        /// needs reference handling or one side left null.
        /// </summary>
        public ApdArcheioDto? ApdArcheio { get; set; }

        public YpologismosMisthodosiasListDto? YpologismosMisthodosias { get; set; }

        #endregion

}
#endregion

#region ApdProtypoDto
/// <summary>
/// Template header whose entries live in Eggrafes, which starts empty so entries can be added at
/// once. AforaAsfalismenous starts as ApdAforaAsfalismenous.Olous.
/// </summary>
public class ApdProtypoDto : EntityDto<int>
{
        public string? Perigrafi { get; set; }

        public string? KodikosTaldevel { get; set; }

        public string? Sxolia { get; set; }

        public ApdAforaAsfalismenous AforaAsfalismenous { get; set; } = ApdAforaAsfalismenous.Olous;

        public bool AforaVarea { get; set; }

        public string? IkaKadKodikos { get; set; }

        public List<ApdProtypoEggrafiDto> Eggrafes { get; set; }= new List<ApdProtypoEggrafiDto>();
}
#endregion

#region ApdProtypoEggrafiDto
public class ApdProtypoEggrafiDto : EntityDto<int>
{
        /// <summary>
        /// Defaults to DateTime.Now at construction, time of day included, so a fresh entry does
        /// not start at midnight. ImerominiaEos stays null unless set.
        /// </summary>
        public DateTime ImerominiaApo { get; set; } = DateTime.Now;

        public string? KodikosTaldevel { get; set; }

        public DateTime? ImerominiaEos { get; set; }

        /// <summary>
        /// StoicheioMisthodosiasOmadaId and the Omada strings after it are separate copied fields.
        /// Nothing here ensures they describe the same group.
        /// </summary>
        public int StoicheioMisthodosiasOmadaId { get; set; }

        public string? StoicheioMisthodosiasOmadaKodikosTaldevel { get; set; }

        public string? StoicheioMisthodosiasOmadaKodikosEmfanisis { get; set; }

        public string? StoicheioMisthodosiasOmadaSintomografia { get; set; }

        public TyposOmadasStoicheiouMisthodosias? StoicheioMisthodosiasOmadaTyposOmadas { get; set; }

        public int StoicheioMisthodosiasId { get; set; }

        public string? StoicheioMisthodosiasKodikosTaldevel { get; set; }

        public string? StoicheioMisthodosiasAAEmfanisis { get; set; }

        public string? StoicheioMisthodosiasSyntomografia { get; set; }

        public string? StoicheioMisthodosiasKPK { get; set; }

        public int? IkaPaketoKalypsisId { get; set; }

        public string? IkaTyposApodochonKodikos { get; set; }

        public string? IkaTyposApodochonPerigrafi { get; set; }

        public string? IkaKadKodikos { get; set; }

        public string? IkaKadPerigrafi { get; set; }

        public string? IkaEidikotitaKodikos { get; set; }

        public string? IkaEidikotitaPerigrafi { get; set; }

        public string? IkaEidikiPeriptosiKodikos { get; set; }

        public string? IkaEidikiPeriptosiPerigrafi { get; set; }

        /// <summary>
        /// Starts false; only code outside this class sets it.
        /// </summary>
        public bool IsEdited { get; set; }

        public int? ApdProtypoId { get; set; }

        public int? SymvasiId { get; set; }
}
#endregion

#region ApdSfalma
/// <summary>
/// Error entry tied to an ErgazomenosId; Message and Url are both optional.
/// </summary>
public class ApdSfalma
{
        public int ErgazomenosId { get; set; }
        public string? Message { get; set; }
        public string? Url { get; set; }
}
#endregion

#region ArcheioApdSumsDetailDto
/// <summary>
/// Six independent totals whose names match the ApdArcheioStoicheioDto amounts with a Synolo
/// prefix. Nothing here sums them; callers fill each value.
/// </summary>
public class ArcheioApdSumsDetailDto
{
        public decimal SynoloApodoxon { get; set; }
        public decimal SynoloKratiseonErgazomenou { get; set; }
        public decimal SynoloEisforesErgodoti { get; set; }
        public decimal SynoloPosoEpidotisisAsfalismenou { get; set; }
        public decimal SynoloEpidotishErgodotiPoso { get; set; }
        public decimal SynoloKatabliteesEisfores { get; set; }
}
#endregion

#region CopyEggrafiApdRequestDto
/// <summary>
/// Every member is nullable, so a request may omit the id list or either date. The receiver decides
/// what a missing value means.
/// </summary>
public class CopyEggrafiApdRequestDto
{
        public List<int>? EggrafesIds { get; set; }

        public DateTime? ImerominiaApo { get; set; }

        public DateTime? ImerominiaEos { get; set; }

}
#endregion

#region DeleteErgazomenoiApdRequest
public class DeleteErgazomenoiApdRequest
{
        /// <summary>
        /// A flag next to an optional id list. The class itself does not decide which one applies
        /// when both are set.
        /// </summary>
        public bool DeleteOlonTonErgazomeno { get; set; }

        public List<int>? StoicheiaApdIds { get; set; }

}

#endregion

#region VevaiosiApdRequest
public class VevaiosiApdRequest
{
        /// <summary>
        /// Both defaults come from DateTime.Now.Year when the object is built: 1 January to 31
        /// December of that year, each at midnight. The end is therefore the start of 31 December,
        /// and an instance built just before a year ends still names that year after midnight.
        /// </summary>
        public DateTime ImerominiaApo { get; set; } = new DateTime(DateTime.Now.Year, 1, 1);

        public DateTime ImerominiaEos { get; set; } = new DateTime(DateTime.Now.Year, 12, 31);

        /// <summary>
        /// Nullable, unlike ApdArcheioDto.ApdKatigoria, so a request can leave it unset.
        /// </summary>
        public ApdKatigoria? ApdKatigoria { get; set; }

        public bool AntlisiStoicheioApoApd { get; set; }

        public int ErgodotisId { get; set; }

        /// <summary>
        /// Initialised empty, so it is not null unless a caller assigns null.
        /// </summary>
        public List<int> ErgazomenoiIds { get; set; } = new List<int>();
}
#endregion

#region ErgazomenosMazikiAnathesiApdDto
/// <summary>
/// Row keyed by ErgazomenosId that combines descriptive strings, optional date ranges and an
/// optional ProtypoApdId. StoicheiaApd starts as an empty list.
/// </summary>
public class ErgazomenosMazikiAnathesiApdDto
{

        public int ErgazomenosId { get; set; }

        public string? ErgazomenosKodikos { get; set; }

        public string? ErgazomensAfm { get; set; }

        public string? ErgazomenosEponimo { get; set; }

        public string? ErgazomenosOnoma { get; set; }

        public bool PalaiosAsfalismenos { get; set; }

        public DateTime? ImerominiaDiorismou { get; set; }

        public string? EidosSymvasisPerigrafi { get; set; }

        public DateTime? SymvasiApo { get; set; }

        public DateTime? SymvasiEos { get; set; }

        public bool Varea { get; set; }

        public string? OmadaYpologismouMisthodosiasPerigrafi { get; set; }

        public string? ProtypoMisthodosias { get; set; }

        public string? YparxonProtypoApd { get; set; }

        public string? YparxontaStoicheiaTameion { get; set; }

        public int? ProtypoApdId { get; set; }

        public string? ProtypoApdPerigrafi { get; set; }

        public List<StoicheioApdDto> StoicheiaApd { get; set; } = new List<StoicheioApdDto>();
}
#endregion

#region StoicheioApdDto
/// <summary>
/// Four optional code strings with no length rules, unlike the annotated ApdArcheioDto fields.
/// </summary>
public class StoicheioApdDto
{
        public string? Kad { get; set; }

        public string? Eidikotita { get; set; }

        public string? EidikiPeriptosi { get; set; }

        public string? Kpk { get; set; }
}
#endregion

#region ApdPdc Import B Step
/// <summary>
/// Flat row that joins identity fields (Amka, Afm, the name fields, Hmerominiagenisis) with every
/// field of one ApdArcheioStoicheioDto line. ApdArcheioStoicheioId points back to that line and
/// ApdArcheioErgazomenosId to its owner.
/// </summary>
public class FlatternApdArcheioStoicheioDto
{
        public int ApdArcheioErgazomenosId { get; set; }

        public string? ArithmosMitroouAsfalismenou { get; set; }

        public string? Amka { get; set; }

        public string? Eponimo { get; set; }

        public string? Onoma { get; set; }

        public string? OnomaPatros { get; set; }

        public string? OnomaMitros { get; set; }

        public DateTime? Hmerominiagenisis { get; set; }

        public string? Afm { get; set; }

        public int ErgazomenosId { get; set; }

        public int ApdArcheioStoicheioId { get; set; }

        public string? ArithmosParartimatos { get; set; }

        public string? KADParartimatos { get; set; }

        public bool PliresOrario { get; set; }

        public bool ApasxoliteOlesTisErgasimes { get; set; }

        public int PlithosKiriakonPouErgastike { get; set; }

        public int? IkaPaketoKalypsisId { get; set; }

        public string? IkaPaketoKalypsisKodikos { get; set; }

        public string? IkaEidikotitaKodikos { get; set; }

        public string? IkaEidikiPeriptosiKodikos { get; set; }

        public int Minas { get; set; }

        public int Etos { get; set; }

        public DateTime? HmerominiaApo { get; set; }

        public DateTime? HmerominiaEos { get; set; }

        public string? TiposApodoxon { get; set; }

        public int HmeresAsfalisis { get; set; }

        public decimal Hmeromisthio { get; set; }

        public decimal Apodoxes { get; set; }

        public decimal KratisisErgazomenou { get; set; }

        public decimal EisforesErgodoti { get; set; }

        public decimal PosoEpidotisisAsfalismenou { get; set; }

        public decimal EpidotisiErgodotiPososto { get; set; }

        public decimal EpidotishErgodotiPoso { get; set; }

        public decimal KatabliteesEisfores { get; set; }

        /// <summary>
        /// Set by the code that builds the row; nothing here checks KADParartimatos. The default is
        /// false, so a row nobody has set reads as invalid.
        /// </summary>
        public bool IsKadValid { get; set; }
}

/// <summary>
/// Holds one ImportApdFilesResponseItem per result, and the list starts empty.
/// </summary>
public class ImportApdFilesResponse
{
        public List<ImportApdFilesResponseItem> FilesResult { get; set; } = new List<ImportApdFilesResponseItem>();
}

/// <summary>
/// ApdArcheioId stays null unless a record id is assigned. Message starts as an empty string rather
/// than null, so it can be appended to or shown without a null check.
/// </summary>
public class ImportApdFilesResponseItem
{
        public int FileIndex { get; set; }

        public string? Message { get; set; } = "";

        public int? ApdArcheioId { get; set; }
}
#endregion
