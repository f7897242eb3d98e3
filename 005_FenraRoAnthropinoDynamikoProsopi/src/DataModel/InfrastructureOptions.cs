/*
 * Defines plain settings classes made of auto-properties, without validation or logic.
 * ProsopikoFrontEndOptions extends FrontEndOptions and nests AdeiesOptions and OrometrisiOptions.
 * Serializing it with System.Text.Json therefore carries both nested objects along, while
 * JsonIgnore keeps the secret out of that output.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using System.Text.Json.Serialization;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

public class OrometrisiStandaloneAppOptions
{
    public string UrlLeitourgiasProsopikou { get; set; }
    /// <summary>
    /// Χρόνος σε δευτερόλεπτα για να υλοποιηθεί το endpoint.
    /// Σε produciton αναμένεται να είναι περίπου 8
    /// </summary>
    public int SendEggrafesToProsopikoRequestTimeOut { get; set; }

    public int MetaApoPosesMeresNaDiagrafontaiTaArchivedArxeia { get; set; }
}

public class OrometrisiOptions
{
    /// <summary>
    /// System.Text.Json skips this property both when writing and when reading. It never appears in
    /// JSON produced from the nested front-end options, and a JSON payload cannot set it.
    /// </summary>
    [JsonIgnore]
    public string SecretArxeiouOrometrisis { get; set; }

    public int KathePoteNaAntloApoTaTermatikaSeLepta { get; set; }

    public int HttpRequestToOrometrisiServiceTimeout { get; set; }

    public int SaveEggrafesTermatikonBatchSize { get; set; }

    public int OrioArgoporias { get; set; }
    public bool YpologismosArgoporiasGinetaiAthroistikaMeToOrio { get; set; }
    public int OrioAnochisParousias { get; set; }
    public bool YpologismosAnochisParousiasGinetaiAthroistikaMeToOrio { get; set; }
    public int LeptaPrinTinOraEnarxisPouMetraneStaDedoulevmena { get; set; }
    public bool EpeksergazontaiOiProistamenoiDedoulevmenaYfistamenonTous { get; set; }

    public int OrioElastikotitasRepoSeLepta { get; set; }
    public int KathePosesOresYperoriasMetraneSanEnaRepo { get; set; }

    public int IdTermatikouOrometrisiGiaWebChtypimata { get; set; }
    /// <summary>
    /// Format without Time Zone : yyyy-MM-ddTHH:mm:ss
    /// </summary>
    public string OraPouThaTrexeiYpologismosDedoulevmenonTisProigoumenisMeras { get; set; }
    /// <summary>
    /// This list has no initializer, so it stays null unless assigned. Each entry carries its own
    /// active flag and two values of the same enum type.
    /// </summary>
    public List<SistimaOrometrisisOptions> SistimataOrometrisis { get; set; }
}

public class SistimaOrometrisisOptions
{
    public bool EinaiEnergo { get; set; }
    public SistimaOrometrisis SistimaOrometrisis { get; set; }
    public SistimaOrometrisis OrometrisiServiceStandaloneSistimaOrometrisis { get; set; }
    public string StoixeiaSindesis { get; set; }
    public string EpipleonParametroi { get; set; }
}

public class ProsopikoDmsOptions
{
    public string DmsPath { get; set; }

    public int MaxFileSizeInMb { get; set; }
}

public class ProsopikoFrontEndOptions : FrontEndOptions
{
    public AdeiesOptions AdeiesOptions { get; set; }

    public OrometrisiOptions OrometrisiOptions { get; set; }

    public string ProtocolApiUrl { get; set; }

    public int? ProtocolBiblioId { get; set; }

    public int ? ErgodotisId {get; set; }

    public int? MonadaIdGrafeiouAdeion {get; set; }

    /// <summary>
    /// This value is separate from ProsopikoDmsOptions.MaxFileSizeInMb, and nothing here keeps the
    /// two equal.
    /// </summary>
    public int DmsMaxFileSizeInMb { get; set; }

    public bool IsMenuItemMyProfileVisible { get; set; }
    public bool IsMenuItemAdeiesVisible { get; set; }
    public bool IsMenuItemOrometrisiVisible { get; set; }
}
