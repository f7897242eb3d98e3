/*
 * Holds the result of one personnel calculation for one employee, keyed by the employee id and the
 * calculation id, with the Klimakio and Vathmos results side by side. Each duration is stored as a
 * DiastimaImeronDto and mirrored by three read-only int properties for years, months and days. The
 * TaldevelExportExcel attributes turn those properties into columns, each with an Order and a
 * shared group label. A missing duration reads as zero in all three columns. Equality and hashing
 * here use only the employee and calculation ids, so a hash-based set holds one entry per employee
 * per calculation.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

/// <summary>
/// Abstract, so only derived types are created; the Id inherited from EntityDto&lt;int&gt; plays no
/// part in this class's Equals or GetHashCode.
/// </summary>
public abstract class YpologismosProsopikouErgazomenosBaseDto : EntityDto<int>
{
    public int ErgazomenosId { get; set; }
    public int YpologismosProsopikouId { get; set; }
    public int? SymvasiYpologismouId { get; set; }

    /// <summary>
    /// Null when no value was set; the three accessors below then each return 0, so a missing
    /// interval and an empty one export the same way.
    /// </summary>
    public DiastimaImeronDto? KlimakioXronosPouDenProsmetrate { get; set; }

    /// <summary>
    /// Within every duration group the years property has the lowest Order and days the highest,
    /// for example 220, 221 and 222 here; the groups themselves are spaced ten apart.
    /// </summary>
    [TaldevelExportExcel(
        Order = 222,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Κλιμάκιο Χρόνος Δεν Προσμετράται"
    )]
    public int KlimakioXronosPouDenProsmetrateImeres => KlimakioXronosPouDenProsmetrate?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 221,
        Perigafi = "Μήνες",
        GroupPerigafi = "Κλιμάκιο Χρόνος Δεν Προσμετράται"
    )]
    public int KlimakioXronosPouDenProsmetrateMines => KlimakioXronosPouDenProsmetrate?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 220,
        Perigafi = "Έτη",
        GroupPerigafi = "Κλιμάκιο Χρόνος Δεν Προσμετράται"
    )]
    public int KlimakioXronosPouDenProsmetrateEti => KlimakioXronosPouDenProsmetrate?.Eti ?? 0;

    /// <summary>
    /// Example: if this interval holds 3 years, 2 months and 15 days, the three accessors below
    /// export 3, 2 and 15 under its group; if it is null they export 0, 0 and 0.
    /// </summary>
    public DiastimaImeronDto? KlimakioSynolikiKatataksi { get; set; }

    [TaldevelExportExcel(
        Order = 232,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Κλιμάκιο Συνολική Κατάταξη"
    )]
    public int KlimakioSynolikiKatataksiImeres => KlimakioSynolikiKatataksi?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 231,
        Perigafi = "Μήνες",
        GroupPerigafi = "Κλιμάκιο Συνολική Κατάταξη"
    )]
    public int KlimakioSynolikiKatataksiMines => KlimakioSynolikiKatataksi?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 230,
        Perigafi = "Έτη",
        GroupPerigafi = "Κλιμάκιο Συνολική Κατάταξη"
    )]
    public int KlimakioSynolikiKatataksiEti => KlimakioSynolikiKatataksi?.Eti ?? 0;

    public DiastimaImeronDto? TrexonKlimakioPleonazonXronos { get; set; }

    [TaldevelExportExcel(
        Order = 242,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Τρέχον Κλιμάκιο Πλεονάζων Χρόνος"
    )]
    public int TrexonKlimakioPleonazonXronosImeres => TrexonKlimakioPleonazonXronos?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 241,
        Perigafi = "Μήνες",
        GroupPerigafi = "Τρέχον Κλιμάκιο Πλεονάζων Χρόνος"
    )]
    public int TrexonKlimakioPleonazonXronosMines => TrexonKlimakioPleonazonXronos?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 240,
        Perigafi = "Έτη",
        GroupPerigafi = "Τρέχον Κλιμάκιο Πλεονάζων Χρόνος"
    )]
    public int TrexonKlimakioPleonazonXronosEti => TrexonKlimakioPleonazonXronos?.Eti ?? 0;

    /// <summary>
    /// Its Orders 246 to 248 place this group after the Trexon Klimakio surplus group at 240 to 242
    /// and before the payroll total at 250 to 252.
    /// </summary>
    public DiastimaImeronDto? KlimakioYpologismouPleonazonXronos { get; set; }

    [TaldevelExportExcel(
        Order = 248,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Κλιμάκιο Υπολογισμού Πλεονάζων Χρόνος"
    )]
    public int KlimakioYpologismouPleonazonXronosImeres =>
        KlimakioYpologismouPleonazonXronos?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 247,
        Perigafi = "Μήνες",
        GroupPerigafi = "Κλιμάκιο Υπολογισμού Πλεονάζων Χρόνος"
    )]
    public int KlimakioYpologismouPleonazonXronosMines =>
        KlimakioYpologismouPleonazonXronos?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 246,
        Perigafi = "Έτη",
        GroupPerigafi = "Κλιμάκιο Υπολογισμού Πλεονάζων Χρόνος"
    )]
    public int KlimakioYpologismouPleonazonXronosEti =>
        KlimakioYpologismouPleonazonXronos?.Eti ?? 0;

    public DiastimaImeronDto? SynoloProipiresiasMisthologiou { get; set; }

    [TaldevelExportExcel(
        Order = 252,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Σύν. Προϋπ. Μισθολογίου"
    )]
    public int SynoloProipiresiasMisthologiouImeres => SynoloProipiresiasMisthologiou?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 251,
        Perigafi = "Μήνες",
        GroupPerigafi = "Σύν. Προϋπ. Μισθολογίου"
    )]
    public int SynoloProipiresiasMisthologiouMines => SynoloProipiresiasMisthologiou?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 250,
        Perigafi = "Έτη",
        GroupPerigafi = "Σύν. Προϋπ. Μισθολογίου"
    )]
    public int SynoloProipiresiasMisthologiouEti => SynoloProipiresiasMisthologiou?.Eti ?? 0;

    /// <summary>
    /// Unlike the other intervals, this one and its three accessors have no TaldevelExportExcel
    /// attribute, so they get no Order or group label.
    /// </summary>
    public DiastimaImeronDto? KlimakioPlasmatikosXronos { get; set; }
    public int KlimakioPlasmatikosXronosImeres => KlimakioPlasmatikosXronos?.Meres ?? 0;
    public int KlimakioPlasmatikosXronosMines => KlimakioPlasmatikosXronos?.Mines ?? 0;
    public int KlimakioPlasmatikosXronosEti => KlimakioPlasmatikosXronos?.Eti ?? 0;

    public int? KlimakioApofasiId { get; set; }
    public int? KlimakioId { get; set; }
    public LogosApoktisisKlimakiouVathmou? LogosApoktisisKlimakiou { get; set; }
    /// <summary>
    /// The nullable enum is passed to EnumHelper.GetDescription as it stands, including null when
    /// no reason has been set.
    /// </summary>
    public string LogosApoktisisKlimakiouDescription =>
        EnumHelper.GetDescription(LogosApoktisisKlimakiou);
    public int? TrexonKlimakioId { get; set; }
    public int? PinakasKlimakiouId { get; set; }

    /// <summary>
    /// Only the table description carries an export attribute; PinakasKlimakiouId and the
    /// required-years fields do not.
    /// </summary>
    [TaldevelExportExcel(Order = 490, Perigafi = "Μισθολογικός Πίνακας")]
    public string? PinakasKlimakiouPerigrafi { get; set; }
    public string? MisthologikoKlimakio { get; set; }
    public int MisthologikoKlimakioAnagkaiaEti { get; set; }
    public string? EpomenoMisthologikoKlimakio { get; set; }
    public int EpomenoMisthologikoKlimakioAnagkaiaEti { get; set; }

    /// <summary>
    /// Orders 50, 60 and 70 put the current Klimakio and its two dates ahead of every duration
    /// group, which start at Order 200.
    /// </summary>
    [TaldevelExportExcel(Order = 50, Perigafi = "Τρέχων Κλιμάκιο")]
    public string? TrexonMisthologikoKlimakio { get; set; }

    [TaldevelExportExcel(Order = 60, Perigafi = "Πλασματική Ημ. Κλιμακίου")]
    public DateTime KlimakioPlasmatikiImerominia { get; set; }

    [TaldevelExportExcel(Order = 70, Perigafi = "Ημ. Λήψης Κλιμακίου")]
    public DateTime ImerominiaLipsiKlimakiou { get; set; }

    /// <summary>
    /// Nullable, unlike the two dates above, so a calculation can leave the next Klimakio date
    /// unset.
    /// </summary>
    [TaldevelExportExcel(Order = 210, Perigafi = "Ημ. Επόμενου Κλιμακίου")]
    public DateTime? ImerominiaEpomenouKlimakiou { get; set; }

    /// <summary>
    /// Declared non-nullable, yet its accessors still use ?. and ?? 0, so an unset value exports as
    /// zeros rather than throwing.
    /// </summary>
    public DiastimaImeronDto SynoloProipiresiasVathmologiou { get; set; }

    [TaldevelExportExcel(
        Order = 312,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Σύν. Προϋπ Βαθμολογίου"
    )]
    public int SynoloProipiresiasVathmologiouImeres =>
        SynoloProipiresiasVathmologiou?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 311,
        Perigafi = "Μήνες",
        GroupPerigafi = "Σύν. Προϋπ Βαθμολογίου"
    )]
    public int SynoloProipiresiasVathmologiouMines =>
        SynoloProipiresiasVathmologiou?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 310,
        Perigafi = "Έτη",
        GroupPerigafi = "Σύν. Προϋπ Βαθμολογίου"
    )]
    public int SynoloProipiresiasVathmologiouEti =>
        SynoloProipiresiasVathmologiou?.Eti ?? 0;

    /// <summary>
    /// The Vathmos duration groups use Orders 280 to 322, after every Klimakio group.
    /// </summary>
    public DiastimaImeronDto? VathmosXronosPouDenProsmetrate { get; set; }

    [TaldevelExportExcel(
        Order = 282,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Βαθμός Χρόνος Μη-Προσμετρ."
    )]
    public int VathmosXronosPouDenProsmetrateImeres =>
        VathmosXronosPouDenProsmetrate?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 281,
        Perigafi = "Μήνες",
        GroupPerigafi = "Βαθμός Χρόνος Μη-Προσμετρ."
    )]
    public int VathmosXronosPouDenProsmetrateMines =>
        VathmosXronosPouDenProsmetrate?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 280,
        Perigafi = "Έτη",
        GroupPerigafi = "Βαθμός Χρόνος Μη-Προσμετρ."
    )]
    public int VathmosXronosPouDenProsmetrateEti =>
        VathmosXronosPouDenProsmetrate?.Eti ?? 0;

    public DiastimaImeronDto? VathmosSynolikiKatataksi { get; set; }

    [TaldevelExportExcel(
        Order = 292,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Βαθμός Συνολική Κατάταξη"
    )]
    public int VathmosSynolikiKatataksiImeres => VathmosSynolikiKatataksi?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 291,
        Perigafi = "Μήνες",
        GroupPerigafi = "Βαθμός Συνολική Κατάταξη"
    )]
    public int VathmosSynolikiKatataksiMines => VathmosSynolikiKatataksi?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 290,
        Perigafi = "Έτη",
        GroupPerigafi = "Βαθμός Συνολική Κατάταξη"
    )]
    public int VathmosSynolikiKatataksiEti => VathmosSynolikiKatataksi?.Eti ?? 0;

    public DiastimaImeronDto? TrexonVathmosPleonazonXronos { get; set; }

    [TaldevelExportExcel(
        Order = 302,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Τρέχων Βαθμός Πλεονάζων Χρόνος"
    )]
    public int TrexonVathmosPleonazonXronosImeres =>
        TrexonVathmosPleonazonXronos?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 301,
        Perigafi = "Μήνες",
        GroupPerigafi = "Τρέχων Βαθμός Πλεονάζων Χρόνος"
    )]
    public int TrexonVathmosPleonazonXronosMines =>
        TrexonVathmosPleonazonXronos?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 300,
        Perigafi = "Έτη",
        GroupPerigafi = "Τρέχων Βαθμός Πλεονάζων Χρόνος"
    )]
    public int TrexonVathmosPleonazonXronosEti => TrexonVathmosPleonazonXronos?.Eti ?? 0;

    /// <summary>
    /// Holds the surplus time tied to ProtinomenosVathmosId, ProtinomenosVathmos and
    /// ImerominiaLipsiProtinomenouVathmou below.
    /// </summary>
    public DiastimaImeronDto? ProtinomenosVathmosPleonazonXronos { get; set; }

    [TaldevelExportExcel(
        Order = 308,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Προτεινόμενος Βαθμός Πλεονάζων Χρόνος"
    )]
    public int ProtinomenosVathmosPleonazonXronosImeres =>
        ProtinomenosVathmosPleonazonXronos?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 307,
        Perigafi = "Μήνες",
        GroupPerigafi = "Προτεινόμενος Βαθμός Πλεονάζων Χρόνος"
    )]
    public int ProtinomenosVathmosPleonazonXronosMines =>
        ProtinomenosVathmosPleonazonXronos?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 306,
        Perigafi = "Έτη",
        GroupPerigafi = "Προτεινόμενος Βαθμός Πλεονάζων Χρόνος"
    )]
    public int ProtinomenosVathmosPleonazonXronosEti =>
        ProtinomenosVathmosPleonazonXronos?.Eti ?? 0;

    public DiastimaImeronDto? VathmosPlasmatikosXronos { get; set; }

    [TaldevelExportExcel(
        Order = 322,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Βαθμός Πλασματικός Χρόνος"
    )]
    public int VathmosPlasmatikosXronosImeres => VathmosPlasmatikosXronos?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 321,
        Perigafi = "Μήνες",
        GroupPerigafi = "Βαθμός Πλασματικός Χρόνος"
    )]
    public int VathmosPlasmatikosXronosMines => VathmosPlasmatikosXronos?.Mines ?? 0;

    [TaldevelExportExcel(
        Order = 320,
        Perigafi = "Έτη",
        GroupPerigafi = "Βαθμός Πλασματικός Χρόνος"
    )]
    public int VathmosPlasmatikosXronosEti => VathmosPlasmatikosXronos?.Eti ?? 0;

    public int? VathmosApofasiId { get; set; }
    public int? VathmosId { get; set; }
    public int? ProtinomenosVathmosId { get; set; }

    public LogosApoktisisKlimakiouVathmou? LogosApoktisisProtinomenouVathmou { get; set; }
    public string LogosApoktisisProtinomenouVathmouDescription =>
        EnumHelper.GetDescription(LogosApoktisisProtinomenouVathmou);
    public int? PinakasVathmouId { get; set; }
    public string? PinakasVathmouPerigrafi { get; set; }

    [TaldevelExportExcel(Order = 60, Perigafi = "Τρέχων Βαθμός")]
    public string? VathmologikoKlimakio { get; set; }
    /// <summary>
    /// Only the current Vathmos name is exported; its required years and the next-Vathmos fields
    /// carry no export attribute.
    /// </summary>
    public int VathmologikoKlimakioAnagkaiaEti { get; set; }

    public string? EpomenoVathmologikoKlimakio { get; set; }
    public int EpomenoVathmologikoKlimakioAnagkaiaEti { get; set; }

    public string? ProtinomenosVathmos { get; set; }

    [TaldevelExportExcel(Order = 330, Perigafi = "Πλασματική Ημ. Βαθμού")]
    public DateTime VathmosPlasmatikiImerominia { get; set; }

    [TaldevelExportExcel(Order = 340, Perigafi = "Ημ. Λήψης Βαθμού")]
    public DateTime ImerominiaLipsiVathmou { get; set; }

    [TaldevelExportExcel(Order = 350, Perigafi = "Ημ. Λήψης Προτεινόμενου Βαθμού")]
    public DateTime? ImerominiaLipsiProtinomenouVathmou { get; set; }

    [TaldevelExportExcel(Order = 360, Perigafi = "Ημ. Επόμενου Βαθμού")]
    public DateTime? ImerominiaEpomenouVathmou { get; set; }

    public int ImeresErgasias { get; set; }

    /// <summary>
    /// The same three-column pattern applies here at Orders 260 to 262 and to SynoloVareonMexri2011
    /// at Orders 270 to 272.
    /// </summary>
    public DiastimaImeronDto? SynoloVareon { get; set; }

    [TaldevelExportExcel(Order = 262, Perigafi = "Ημέρες", GroupPerigafi = "Βαρέα")]
    public int SynoloVareonImeres => SynoloVareon?.Meres ?? 0;

    [TaldevelExportExcel(Order = 261, Perigafi = "Μήνες", GroupPerigafi = "Βαρέα")]
    public int SynoloVareonMines => SynoloVareon?.Mines ?? 0;

    [TaldevelExportExcel(Order = 260, Perigafi = "Έτη", GroupPerigafi = "Βαρέα")]
    public int SynoloVareonEti => SynoloVareon?.Eti ?? 0;

    public DiastimaImeronDto? SynoloVareonMexri2011 { get; set; }

    [TaldevelExportExcel(Order = 272, Perigafi = "Ημέρες", GroupPerigafi = "Βαρέα Μέχρι το 2011")]
    public int SynoloVareonMexri2011Imeres => SynoloVareonMexri2011?.Meres ?? 0;

    [TaldevelExportExcel(Order = 271, Perigafi = "Μήνες", GroupPerigafi = "Βαρέα Μέχρι το 2011")]
    public int SynoloVareonMexri2011Mines => SynoloVareonMexri2011?.Mines ?? 0;

    [TaldevelExportExcel(Order = 270, Perigafi = "Έτη", GroupPerigafi = "Βαρέα Μέχρι το 2011")]
    public int SynoloVareonMexri2011Eti => SynoloVareonMexri2011?.Eti ?? 0;

    /// <summary>
    /// Orders 200 to 202 are the lowest of all duration groups, so this interval comes first among
    /// them.
    /// </summary>
    public DiastimaImeronDto? PragmatikiYpiresia { get; set; }

    [TaldevelExportExcel(
        Order = 202,
        Perigafi = "Ημέρες",
        GroupPerigafi = "Πραγματική Υπηρεσία"
    )]
    public int PragmatikiYpiresiaImeres => PragmatikiYpiresia?.Meres ?? 0;

    [TaldevelExportExcel(
        Order = 201,
        Perigafi = "Μήνες",
        GroupPerigafi = "Πραγματική Υπηρεσία"
    )]
    public int PragmatikiYpiresiaMines => PragmatikiYpiresia?.Mines ?? 0;

    [TaldevelExportExcel(Order = 200, Perigafi = "Έτη", GroupPerigafi = "Πραγματική Υπηρεσία")]
    public int PragmatikiYpiresiaEti => PragmatikiYpiresia?.Eti ?? 0;

    /// <summary>
    /// Order 610 is the highest in this class, so the calculation date follows every other value
    /// exported from here.
    /// </summary>
    [TaldevelExportExcel(Order = 610, Perigafi = "Ημ. Υπολογισμού")]
    public DateTime ImerominiaYpologismou { get; set; }

    public EidosThesisEidikonTheseon? EidikiThesi { get; set; }
    public bool IsTroposLeitourgiasLocked { get; set; }
    public EidosYpologismou EidosYpologismou { get; set; }
    public string? Sfalma { get; set; }
    public bool EcheiVgeiApofasiStoVathmoYpologismou { get; set; }
    public string? ArithmosApofasisProtinomenouVathmou { get; set; }
    public string? ImerominiasApofasisProtinomenouVathmou { get; set; }
    /// <summary>
    /// A new instance starts with YpologismosMkKaiVathmou when nothing else is assigned.
    /// </summary>
    public TroposLeitourgiasYpologismou TroposLeitourgiasYpologismou { get; set; } =
        TroposLeitourgiasYpologismou.YpologismosMkKaiVathmou;

    /// <summary>
    /// Starts as an empty list, so a freshly built instance can be iterated or added to without a
    /// null check.
    /// </summary>
    public List<PlasmatikosXronos> Plasmatika { get; set; } = [];
    public LogosApoktisisKlimakiouVathmou? LogosApoktisisVathmouApoApofasi { get; set; }

    public string LogosApoktisisVathmouApoApofasiDescription =>
        EnumHelper.GetDescription(LogosApoktisisVathmouApoApofasi);
    /// <summary>
    /// The Klimakio decision fields mirror the Vathmos decision fields above; in both sets the
    /// decision dates are strings, not DateTime.
    /// </summary>
    public bool EcheiVgeiApofasiStoKlimakioYpologismou { get; set; }
    public string? ArithmosApofasisKlimakiouYpologismou { get; set; }
    public string? ImerominiasApofasisKlimakiouYpologismou { get; set; }
    public LogosApoktisisKlimakiouVathmou? LogosApoktisisKlimakiouApoApofasi { get; set; }

    public string LogosApoktisisKlimakiouApoApofasiDescription =>
        EnumHelper.GetDescription(LogosApoktisisKlimakiouApoApofasi);

    /// <summary>
    /// These are non-nullable strings with no initializer, so they hold null until something
    /// assigns them.
    /// </summary>
    public string Eponimo { get; set; }
    public string Onoma { get; set; }
    public string OnomaPatros { get; set; }
    public string Afm { get; set; }

    public string? OverrideArxEpomenosVathmos { get; set; }
    public DateTime? OverrideArxImEpomenouVathmou { get; set; }

    /// <summary>
    /// Matches any instance of this type or a subclass by ErgazomenosId and YpologismosProsopikouId
    /// alone, ignoring Id and every calculated value; rows with ids 12 and 5 are equal even when
    /// their results differ.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is YpologismosProsopikouErgazomenosBaseDto emp)
        {
            return emp.ErgazomenosId == ErgazomenosId
                && emp.YpologismosProsopikouId == YpologismosProsopikouId;
        }
        // Null and objects of any other type are never equal.
        return false;
    }

    /// <summary>
    /// Hashes a string such as "12_5", built from employee and calculation ids, the same fields
    /// that Equals compares.
    /// </summary>
    public override int GetHashCode()
    {
        return $"{ErgazomenosId}_{YpologismosProsopikouId}".GetHashCode();
    }
}
