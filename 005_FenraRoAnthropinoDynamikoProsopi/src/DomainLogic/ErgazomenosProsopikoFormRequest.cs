/*
 * Holds the filter criteria for personnel employee searches, on top of the payroll report request
 * it extends. Criteria are plain settable properties: nullable scalars and nullable lists can be
 * left unset. Several id lists start as empty lists, so an object from either constructor has them
 * non-null. Boolean criteria are bool?, giving three states (null, true, false) rather than a
 * default of false. The class has no logic of its own, and the second constructor only passes the
 * organogramma filters to the base.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

/// <summary>
/// Inherits every criterion of YpologismosMisthodosiasReportFormRequest, so a request of this type
/// can be passed wherever the base type is expected.
/// </summary>
public class ErgazomenosProsopikoFormRequest : YpologismosMisthodosiasReportFormRequest
{
    public DateTime? ImerominiaElegxouOrariou { get; set; }
    public bool? ExeiEnergoDaneio { get; set; }
    public bool? PeriexeiTonKodiko { get; set; }
    public string? Kodikos { get; set; }
    public string? ArithmosMitroouIka { get; set; }
    public bool? PalaiosAsfalismenos { get; set; }
    public int? EntaksiApochorisiFilter { get; set; }
    public int? AutodioikisiId { get; set; }
    public string? Scholia { get; set; }
    public string? ScholiaMisthodosias { get; set; }

    /// <summary>
    /// ElegxosSymvaseonApo and ElegxosSymvaseonEos form a date pair, and this class enforces no
    /// relation between them.
    /// </summary>
    public DateTime? ElegxosSymvaseonApo { get; set; }
    public DateTime? ElegxosSymvaseonEos { get; set; }
    public bool? NaExeiEnergiSymvasi { get; set; }
    public bool? NaExeiVarea { get; set; }
    public bool? VareaStinEnergiSymvasi { get; set; }
    public bool? KatigoriaEkpaidefsisStinEnergiSymvasi { get; set; }
    public bool? KatigoriaEkpaidefsisStoEnergoStoicheioSymvasi { get; set; }

    public bool? EidosSymvasisStinEnergiSymvasi { get; set; }
    public bool? EidosApascholisisStinEnergiSymvasi { get; set; }
    public bool? EidosErgazomenouStinEnergiSymvasi { get; set; }
    public bool? KladosStinEnergiSymvasi { get; set; }
    public bool? KladosStoEnergoStoicheioSymvasi { get; set; }
    public bool? EidikotitaStinEnergiSymvasi { get; set; }
    public bool? EidikotitaStoEnergoStoicheioSymvasi { get; set; }
    public bool? ImerominiaSymvasisStinTeleftaiaSymvasi { get; set; }
    public bool? EtiketesSymvasisStinEnergiSymvasi { get; set; }
    public bool? ExeiEtiketa { get; set; }
    /// <summary>
    /// Integer criteria such as this one are int?, so zero is a real value distinct from leaving
    /// the criterion unset.
    /// </summary>
    public int? PouExounPollaplesSymvaseisStoEtos { get; set; }
    /// <summary>
    /// These four dates are two Apo/Eos pairs. The first two bound one contract date and the last
    /// two bound the other.
    /// </summary>
    public DateTime? ApoImerominiaApoSymvasis { get; set; }
    public DateTime? EosImerominiaApoSymvasis { get; set; }
    public DateTime? ApoImerominiaEosSymvasis { get; set; }
    public DateTime? EosImerominiaEosSymvasis { get; set; }
    public int? NaEcheiErgasteiStoEtos { get; set; }
    public int? NaEcheiErgasteiStonMina { get; set; }
    public int? DenEcheiErgasteiStoEtos { get; set; }
    public int? DenEcheiErgasteiStonMina { get; set; }
    /// <summary>
    /// Klados, Klimakio and LogosApoktisisKlimakiou are nullable lists with no initializer, so
    /// unlike the id lists further down they are null until assigned.
    /// </summary>
    public List<int>? Klados { get; set; }
    public List<int>? Klimakio { get; set; }
    public List<int>? LogosApoktisisKlimakiou { get; set; }
    public bool? LogosApoktisisKlimakiouSeOlesTisApofaseis { get; set; }
    public bool? KlimakioSearchSeOlesTisApofaseis { get; set; }
    public bool? LogosApoktisisVathmouSeOlesTisApofaseis { get; set; }
    public bool? VathmosSearchSeOlesTisApofaseis { get; set; }
    public DateTime? EosKai { get; set; }

    public bool? StoEnergoOrario { get; set; }

    /// <summary>
    /// Με ενεργή ανάπηρο
    /// </summary>
    public bool? NaExeiEnergiAnapiria { get; set; }

    /// <summary>
    /// Είναι προϋπηρεσία
    /// </summary>
    public bool? NaExeiProipiresia { get; set; }

    public bool? NaExeiAmoivesPoines { get; set; }

    public DateTime? ApoAnagnorisiProypiresias { get; set; }

    public DateTime? EosAnagnorisiProypiresias { get; set; }

    public bool? NaExounKarta { get; set; }
    public string? ArithmosKartas { get; set; }
    public int? MeloiErgazomenou { get; set; }
    public DateTime? ApoImerominiaGennisisMelous { get; set; }
    public DateTime? EosImerominiaGennisisMelous { get; set; }
    public DateTime? ApoImerominiaGennisis { get; set; }
    public DateTime? EosImerominiaGennisis { get; set; }
    public DateTime? ApoImerominiaDiorismou { get; set; }
    public DateTime? EosImerominiaDiorismou { get; set; }
    public DateTime? ApoImerominiaAnalipsis { get; set; }
    public DateTime? EosImerominiaAnalipsis { get; set; }
    public DateTime? ChrorisTopothetisiStis { get; set; }
    public DateTime? MeTopothetisiStis { get; set; }
    public string? Axiologisi { get; set; }
    /// <summary>
    /// A nullable enum, so null is distinct from every EksairesiApospasmenonSelectionType value.
    /// </summary>
    public EksairesiApospasmenonSelectionType? EksairesiApospasmenon { get; set; }
    public List<int>? EksairesiEntagmenon { get; set; }
    /// <summary>
    /// OrarioIds and TermatikaOrometrisisIds start as empty lists, so code can call Add or iterate
    /// without a null check unless a caller assigns null.
    /// </summary>
    public List<int> OrarioIds { get; set; } = new List<int>();
    public List<int> TermatikaOrometrisisIds { get; set; } = new List<int>();
    public int? AitiologiaApochorisis { get; set; }

    public List<int>? EkpaideftikaIdrymataIds { get; set; }
    public List<int>? EidiTitlouSpoudonIds { get; set; }
    public List<int>? EidikosTyposTitlouGiaYpologismo { get; set; }
    public bool? TitlosSpoudonSynafeiaGiaMK { get; set; }
    public string? TitlosSpoudonPerigrafi { get; set; }
    public string? EpimorfosiPerigrafi { get; set; }
    public int? EcheiKseniGlossa { get; set; }
    public int? EcheiEpimorfoseis { get; set; }
    public List<int>? ForeasEpimorfosisIds { get; set; }
    public string? DeksiotitesPerigrafi { get; set; }

    /// <summary>
    /// Leaves all nullable criteria null. The list initializers still run, so the non-nullable
    /// lists are empty rather than null.
    /// </summary>
    public ErgazomenosProsopikoFormRequest()
    {
    }

    /// <summary>
    /// Passes the organogramma filters to the base constructor. C# runs this class's property
    /// initializers before that base call, so the empty lists are set here too.
    /// </summary>
    public ErgazomenosProsopikoFormRequest(OrganogrammaFiltersDto OrganogrammaFiltersDto) :
        base(OrganogrammaFiltersDto)
    {
    }

    /// <summary>
    /// Declared after the constructors but, like every initialized list, set before either
    /// constructor body runs.
    /// </summary>
    public List<int> OikogeneiakiKatastasi { get; set; } = new List<int>();

    /// <summary>
    /// Φέρνει το Προελευση Βασικού Μισθού Τρέχοντος Εργοδότη
    /// </summary>
    public List<int> ProelefsiVasikouMisthou { get; set; } = new List<int>();

    /// <summary>
    /// Φέρνει το ΠΡΟΤΥΠΟ ΣΧΕΣΗΣ ΕΡΓΑΣΙΑΣ
    /// </summary>
    public List<int> ProtypoApd { get; set; } = new List<int>();

    /// <summary>
    /// Φίλτρο για το πεδίο Ετικέτες στην Ενεργό Μισθωτική Σύμβαση
    /// </summary>
    public List<int> EtiketesIdsSymvasis { get; set; } = new List<int>();

    /// <summary>
    /// Φίλτρο για το πεδίο Είδος Εργαζομένου
    /// </summary>
    public List<int> EidosErgazomenou { get; set; } = new List<int>();

    /// <summary>
    /// Φίλτρο για το πεδίο Κατηγορία Εκπαίδευσης
    /// </summary>
    public List<int> KatigoriaEkpaidefsis { get; set; } = new List<int>();

    /// <summary>
    /// Φίλτρο για το πεδίο Είδος Σύμβασης
    /// </summary>
    public List<int> EidosSymvasis { get; set; } = new List<int>();

    /// <summary>
    /// Non-nullable id lists like those above. They are empty by default, so an empty list and an
    /// omitted criterion look the same to a reader of the object.
    /// </summary>
    public List<int> SchesiErgasias { get; set; } = new List<int>();
    public List<int> EidosApascholisis { get; set; } = new List<int>();
    public List<int> Eidikotita { get; set; } = new List<int>();
    public List<int> Vathmos { get; set; } = new List<int>();
    public List<int> LogosApoktisisVathmou { get; set; } = new List<int>();
}
