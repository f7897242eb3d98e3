/*
 * Data carriers for personnel calculations: decisions, day spans, bulk decision requests and
 * responses, progress reports for batch jobs, and list and detail views of a calculation. Most
 * types only hold values, and behaviour lives in a few members. DiastimaImeronDto splits a day
 * total into years, months and days and formats the result. MassApofaseisMeErgazomenousRequest
 * clears its protocol fields when automatic protocol numbering is switched on. The progress
 * classes that implement IYpologismosProgressDto all carry remaining-time and current-time fields
 * in minutes and seconds, and several subclasses extend a base progress type with a result list.
 */
using FenraRo.Dms.Core.Models;
using FluentValidation;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.Core;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Decision record for one employee within a calculation; the decision date is always set,
    /// while the protocol number and protocol date may be absent.
    /// </summary>
    public class ApofasiYpologismouDto
    {
        public int YpologismosId { get; set; }
        public int ApofasiId { get; set; }
        public int ErgazomenosId { get; set; }
        public string? ErgazomenosPerigrafi { get; set; }
        public ApofasiYpologismouType ApofasiYpologismouType { get; set; }
        public string? ApofasiArithmos { get; set; }
        public DateTime ImerominiaApofasis { get; set; }
        public string? ProtokolloArithmos { get; set; }
        public DateTime? ProtokolloImerominia { get; set; }
    }

    /// <summary>
    /// Input for creating a decision from a calculation; DiagrafiYparxontonArxeion is a flag the
    /// handler reads, and this type does nothing with it.
    /// </summary>
    public class CreateApofasiYpologismouDto
    {
        public int YpologismosId { get; set; }
        public string? ArApofasis { get; set; }
        public bool DiagrafiYparxontonArxeion { get; set; }
        public ApofasiYpologismouType ApofasiYpologismouType { get; set; }
    }
    /// <summary>
    /// Immutable span of days: the total and the working-days basis are fixed in the constructor,
    /// and the years, months and days parts are derived there once, never recomputed.
    /// </summary>
    public class DiastimaImeronDto
    {
        public DiastimaImeronDto(int synoloImeron, int imeresErgasias)
        {
            // ImeresErgasias must be assigned before the split below, because each split call
            // reads the property rather than the constructor argument.
            ImeresErgasias = imeresErgasias;
            SynoloImeron = synoloImeron;
            // A zero total skips the split calls, so new DiastimaImeronDto(0, 25) gives Eti, Mines
            // and Meres of 0 whatever the working-days value.
            if (synoloImeron == 0)
            {
                Mines = Meres = 0;
                Eti = 0;
            }
            else
            {
                // The three parts come from the integer extensions TmimaEti, TmimaMines and
                // TmimaImeres, each given the same total and working-days basis.
                Eti = synoloImeron.TmimaEti(ImeresErgasias);
                Mines = synoloImeron.TmimaMines(ImeresErgasias);
                Meres = synoloImeron.TmimaImeres(ImeresErgasias);
            }
        }
        public int ImeresErgasias
        {
            get; private set;
        }
        public int SynoloImeron
        {
            get; private set;
        }
        public int Eti
        {
            get; private set;
        }
        public int Mines
        {
            get; private set;
        }
        public int Meres
        {
            get; private set;
        }
        /// <summary>
        /// True for a zero total, and also when a nonzero total splits into zero years, months and
        /// days; ToString relies on this to choose its output.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return SynoloImeron == 0 || (Eti == 0 && Mines == 0 && Meres == 0);
            }
        }

        /// <summary>
        /// Formats the parts with Greek unit abbreviations: Eti=2, Mines=3, Meres=5 gives "2Χρ.
        /// 3Μη. 5Ημ", and an empty span gives " - ".
        /// </summary>
        public override string ToString()
        {
            if (!IsEmpty)
                return $"{Eti}Χρ. {Mines}Μη. {Meres}Ημ";
            else
                return " - ";
        }
    }
    /// <summary>
    /// Export row that adds the nested employee export object to the base personnel fields, marked
    /// with the export attribute at Order 0.
    /// </summary>
    public class ErgazomenosProsopikoExportExcel : ErgazomenosProsopikoBaseDto
    {
        [TaldevelExportExcel(Order = 0)]
        public ErgazomenosExportExcel Ergazomenos { get; set; }
    }

    public class MassApofaseisRequestDto
    {
        public bool YpologismosId { get; set; }
        public bool HasAutomatoProtokollo { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add filters without a null check.
        /// </summary>
        public List<PropertyFilter> Filters { get; set; } = new List<PropertyFilter>();
    }

    /// <summary>
    /// Bulk decision request for a calculation, with one ErgazomenosApofasiDto per employee and
    /// shared decision, protocol and comment values.
    /// </summary>
    public class MassApofaseisMeErgazomenousRequest
    {
        public int YpologismosId { get; set; }
        public string? ApofasiArithmos { get; set; }

        /// <summary>
        /// Setting this to true clears ProtokolloImerominia and ProtokolloArithmos, and setting it
        /// to false leaves them unchanged. Assignment order therefore matters: protocol values set
        /// before true is assigned are lost, and values set afterwards remain.
        /// </summary>
        public bool AftomatiProtokollisi
        {
            get
            {
                return _aftomatiProtokollisi;
            }
            set
            {
                _aftomatiProtokollisi = value;
                if (_aftomatiProtokollisi)
                {
                    ProtokolloImerominia = null;
                    ProtokolloArithmos = null;
                }
            }
        }

        public DateTime? ProtokolloImerominia { get; set; }
        public string? ProtokolloArithmos { get; set; }
        public string? Scholio { get; set; }
        /// <summary>
        /// Both dates default to the local time at construction, not at submission.
        /// </summary>
        public DateTime ImerominiaIschyos { get; set; } = DateTime.Now;
        public DateTime ImerominiaApofasis { get; set; } = DateTime.Now;
        /// <summary>
        /// Defaults to true without going through the setter; the protocol fields start null
        /// anyway, so nothing is cleared at construction.
        /// </summary>
        private bool _aftomatiProtokollisi = true;

        /// <summary>
        /// Starts empty; each entry carries its own reason, comment and error text for one
        /// employee.
        /// </summary>
        public List<ErgazomenosApofasiDto> ErgazomenoiApofaseis { get; set; } = new List<ErgazomenosApofasiDto>();
    }

    public class ErgazomenosApofasiDto
    {
        public int ErgazomenosId { get; set; }
        public string? ErgazomenosFullName { get; set; }
        public LogosApoktisisKlimakiouVathmou? LogosApoktisis { get; set; }

        /// <summary>
        /// Integer view of LogosApoktisis: null stays null in both directions, and otherwise the
        /// enum is cast to and from its underlying integer value.
        /// </summary>
        public int? LogosApoktisisInt
        {
            get => LogosApoktisis == null ? null : (int?)LogosApoktisis.Value;
            set => LogosApoktisis = (LogosApoktisisKlimakiouVathmou?)value;
        }

        public string? ErrorMessage { get; set; }
        public string? Scholio { get; set; }
    }

    /// <summary>
    /// Overall result of a bulk decision run, plus a list of per-employee results that starts
    /// empty.
    /// </summary>
    public class MassApofaseisMeErgazomenousResponse : FenraRo.Core.Models.MethodResult
    {
        public List<ApofasiErgazomenouResponse> Ergazomenoi { get; set; } = new List<ApofasiErgazomenouResponse>();
    }

    /// <summary>
    /// Result for one employee, carrying a minimal employee DTO as its payload.
    /// </summary>
    public class ApofasiErgazomenouResponse : FenraRo.Core.Models.MethodResult<ErgazomenosMinimalDto>
    {
    }

    /// <summary>
    /// Groups up to three day spans, each nullable and independent, under a description and a type.
    /// </summary>
    public class PlasmatikosXronos
    {
        public string? Perigrafi { get; set; }
        public DiastimaImeronDto? SynoloImeronKlimakia { get; set; }
        public DiastimaImeronDto? SynoloImeronVathmos { get; set; }
        public DiastimaImeronDto? SynoloImeronPragmatika { get; set; }
        public TyposPlasmatikouXronou TyposPlasmatikouXronou { get; set; }
    }
    public class SynolaProipiresiasDto
    {
        public int GenikoSynolo { get; set; }
        public int SynolaKlimakiou { get; set; }
        public int SynolaVathmologiou { get; set; }
        public int SynolaVareon { get; set; }
        public int SynolaPragmatikis { get; set; }
    }
    /// <summary>
    /// Two sets of totals, each created at construction, so neither is null unless a caller
    /// replaces it.
    /// </summary>
    public class SynolaProipiresionDto 
    {
        public SynolaProipiresiasDto SynolaProipiresias { get; set; } = new SynolaProipiresiasDto();
        public SynolaProipiresiasDto SynolaMiProsmetrithisasProipiresias { get; set; } = new SynolaProipiresiasDto();
    }
    public class YpologismosDedouleumenonParams
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so every instance starts with a
        /// fresh GUID string as its id, even though the property can later be set to null.
        /// </summary>
        public string? YpologismosId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// The subset request is stored as given, including null.
        /// </summary>
        public YpologismosDedouleumenonParams(SubsetRequest? subsetRequest)
        {
            SubsetRequest = subsetRequest;
        }
        public SubsetRequest? SubsetRequest { get; set; }
    }

    public class YpologismosPinakaDto
    {
        public int ErgazomenosId { get; set; }
        public int KlimakioIdSymvasis { get; set; }
    }

    #region Progress Dtos
    /// <summary>
    /// Progress report that holds an index and a total instead of counts of calculated records;
    /// Errors has no initializer, so readers must allow for null.
    /// </summary>
    public class GenericProgressDto : IYpologismosProgressDto
    {
        public string? InfoMessage { get; set; }
        public int CurrentIndex { get; set; }
        public int SynoloIndex { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public bool Finished { get; set; }
        public List<MazikiEnergeiaErrorDto>? Errors { get; set; }
    }
    /// <summary>
    /// Progress of an employee calculation identified by an integer id; HasStoppingError and
    /// StoppingError are separate properties, and nothing here keeps them in step.
    /// </summary>
    public class YpologismosProgressDto : IYpologismosProgressDto
    {
        public int YpologismosId { get; set; }
        public int YpologismenoiErgazomenoi { get; set; }
        public int SynoloErgazomenon { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public bool YpologismosCompleted { get; set; }
        public string? StoppingError { get; set; }
        public bool HasStoppingError { get; set; }
    }
    /// <summary>
    /// Progress of a run identified by a string id; CalculationErrors starts as an empty list,
    /// unlike the nullable Errors lists elsewhere in this file.
    /// </summary>
    public class YpologismosDedouleumenonProgressDto : IYpologismosProgressDto
    {
        public string? YpologismosId { get; set; }
        public int YpologismenesEggrafes { get; set; }
        public int SynoloEggrafon { get; set; }
        public string? Message { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public bool YpologismosCompleted { get; set; }
        public List<ErgazomenosMeImeraError> CalculationErrors { get; set; } = new List<ErgazomenosMeImeraError>();
        public bool HasStoppingError { get; set; }
    }
    /// <summary>
    /// YpologismosStarted and YpologismosCompleted are separate flags, so a report can be in a
    /// started-but-not-completed state.
    /// </summary>
    public class YpologismosOrionAdeiasProgressDto : IYpologismosProgressDto
    {
        public string? YpologismosId { get; set; }
        public int YpologismenesEggrafes { get; set; }
        public int SynoloEggrafon { get; set; }
        public string? Message { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public bool YpologismosStarted { get; set; }
        public bool YpologismosCompleted { get; set; }
        public List<OrioAdeiasErgazomenouError> CalculationErrors { get; set; } = new List<OrioAdeiasErgazomenouError>();
        /// <summary>
        /// Both lists start empty, so a report can show limits that were saved alongside
        /// per-employee errors.
        /// </summary>
        public List<EidosAdeiasOrioDto> SavedOria { get; set; } = new List<EidosAdeiasOrioDto>();
        public bool HasStoppingError { get; set; }
    }
    /// <summary>
    /// AmadromikoId is nullable, so a report can exist before the run has an id.
    /// </summary>
    public class YpologismosAnadromikouProgressDto : IYpologismosProgressDto
    {
        public int? AmadromikoId { get; set; }
        public int YpologismenesEggrafes { get; set; }
        public int SynoloEggrafon { get; set; }
        public string? Message { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public bool YpologismosCompleted { get; set; }
        public List<ErgazomenosMeImeraError> CalculationErrors { get; set; } = new List<ErgazomenosMeImeraError>();
        public bool HasStoppingError { get; set; }
    }
    /// <summary>
    /// Step-based progress (CurrentStep of AllSteps) with a message and a separate message for
    /// deletions; MazikiProsthikiEggrafonProgressDto extends it.
    /// </summary>
    public class EnimerosiProgressDto : IYpologismosProgressDto
    {
        public string? InfoMessage { get; set; }
        public string? DeletedMessage { get; set; }
        public int CurrentStep { get; set; }
        public int AllSteps { get; set; }
        public bool Finished { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public string? StoppingError { get; set; }
        public bool HasStoppingError { get; set; }
    }

    /// <summary>
    /// Record counts with a nullable error list that has no initializer.
    /// </summary>
    public class EnimerosiSymvasiErganiProgressDto : IYpologismosProgressDto
    {
        public int YpologismenesEggrafes { get; set; }
        public int SynoloEggrafon { get; set; }
        public bool Finished { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public List<MazikiEnergeiaErrorDto>? Errors { get; set; }
    }
    /// <summary>
    /// Does not implement IYpologismosProgressDto and has no time fields; it reports saved records
    /// and the lists and archive id produced by the run.
    /// </summary>
    public class MazikiEnarksiApoErganiProgressDto
    {
        public int ApothikeumenesEggrafes { get; set; }
        public int SynoloEggrafon { get; set; }
        public bool Finished { get; set; }
        public List<ErganiErgazomenosEidikaEntypaBasicDto>? ErganiErgazomenoiEidikaEntypa { get; set; }
        public List<ErganiErgazomenosBasicDto> ErganiErgazomenoiMitroo { get; set; }
        public int? ArcheioErganiId { get; set; }
        public List<MazikiEnergeiaErrorDto>? Errors { get; set; }
    }

    /// <summary>
    /// Does not implement IYpologismosProgressDto; it counts calculated records and records with
    /// errors separately against the total.
    /// </summary>
    public class MazikiAllagiKladonEidikotitonProgressDto
    {
        public string? InfoMessage { get; set; }
        public int YpologismenesEggrafes { get; set; }
        public int EggrafesMeLathoi { get; set; }
        public int SynoloEggrafon { get; set; }
        public bool Finished { get; set; }
        public List<ErgazomenosKladologioDto>? Ergazomenoi { get; set; }
        public List<MazikiEnergeiaErrorDto>? Errors { get; set; }
    }
    /// <summary>
    /// One error line from a bulk action, with IsStoppingError separating errors that halt the run
    /// from per-record ones; every field except ErgazomenosId and IsStoppingError may be null.
    /// </summary>
    public class MazikiEnergeiaErrorDto
    {
        public bool IsStoppingError { get; set; }
        public string? ErrorMessage { get; set; }
        public int ErgazomenosId { get; set; }
        public int? KladosId { get; set; }
        public string? KladosPerigrafi { get; set; }
        public int? EidikotitaId { get; set; }
        public string? EidikotitaPerigrafi { get; set; }
        public string? Onoma { get; set; }
        public string? Eponimo { get; set; }
        public string? Patronimo { get; set; }
        public string? Afm { get; set; }
        public string? Kodikos { get; set; }
        public string? EidosSymvasisPerigrafi { get; set; }
    }

    /// <summary>
    /// Adds the ids of the documents produced to the step-based progress of EnimerosiProgressDto.
    /// </summary>
    public class MazikiProsthikiEggrafonProgressDto : EnimerosiProgressDto
    {
        public List<int>? EggrafaErgazomenonIds { get; set; }
    }

    public class MazikiLipsiEggrafonProgressDto : DimiourgiaParametronYpologismouProgressDto
    {
        /// <summary>
        /// Documents grouped under integer keys; the dictionary is nullable and has no initializer.
        /// </summary>
        public Dictionary<int, List<DmsDocumentWithMeta>>? EggrafaErgazomenon { get; set; }
    }

    /// <summary>
    /// Not a progress type in the interface sense; it carries an info message, the zipped document
    /// stream and an error string, any of which may be null.
    /// </summary>
    public class MazikiLipsiEggrafonDownloadProgressDto
    {
        public string? InfoMessage { get; set; }
        public DmsStream? ZippedEggrafaStream { get; set; }
        public string? Error { get; set; }
    }

    /// <summary>
    /// Adds a nullable error list to the calculation progress in YpologismosProgressDto.
    /// </summary>
    public class MazikiAnathesiOrarionProgressDto : YpologismosProgressDto
    {
        public List<MazikiEnergeiaErrorDto>? Errors { get; set; }
    }
    /// <summary>
    /// Record-count progress with a Finished flag; MazikiLipsiEggrafonProgressDto builds on it.
    /// </summary>
    public class DimiourgiaParametronYpologismouProgressDto : IYpologismosProgressDto
    {
        public int YpologismenesEggrafes { get; set; }
        public int SynoloEggrafon { get; set; }
        public bool Finished { get; set; }
        public int YpoloipomenosXronosLepta { get; set; }
        public int YpoloipomenosXronosDeuterolepta { get; set; }
        public int TrexonXronosLepta { get; set; }
        public int TrexonXronosDeuterolepta { get; set; }
        public List<MazikiEnergeiaErrorDto>? Errors { get; set; }
    }

    #endregion Progress Dtos

    #region YpologismosProsopikou
    /// <summary>
    /// List row for a calculation; it shares the YpologismosProsopikou entity type with the detail
    /// DTO and the full DTO below.
    /// </summary>
    [EntityType("YpologismosProsopikou")]
    public class YpologismosProsopikouListDto : EntityDto<int>
    {
        public string? Perigrafi { get; set; }
        /// <summary>
        /// ImerominiaYpologismou defaults to the local time at construction, and Katastasi defaults
        /// to Neos.
        /// </summary>
        public DateTime ImerominiaYpologismou { get; set; } = DateTime.Now;
        public KatastasiYpologismou Katastasi { get; set; } = KatastasiYpologismou.Neos;
        public DateTime CreationTime { get; set; }
        public LogosYpologismouProsopikou LogosYpologismou { get; set; }
        /// <summary>
        /// Computed on each read from Katastasi through GetDescription, and not stored.
        /// </summary>
        public string? KatastasiPerigrafi => Katastasi.GetDescription();
        public string? Sfalmata { get; set; }
        public bool EcheiVgeiEstoMiaApofasiApoTonYpologismo { get; set; }
        public int ErgazomenoiYpologismouTotalCount { get; set; }
    }
    /// <summary>
    /// Extends the full calculation DTO with decision and employee counts and the calculated office
    /// as an EntityDto.
    /// </summary>
    [EntityType("YpologismosProsopikou")]
    public class YpologismosProsopikouDetailDto : YpologismosProsopikouDto
    {
        public bool EcheiVgeiEstoMiaApofasiApoTonYpologismo { get; set; }
        public int ErgazomenoiYpologismouTotalCount { get; set; }
        public int ErgazomenoiYpologismouMeSfalmataCount { get; set; }
        public int ErgazomenoiYpologismouMeAllagiVathmouCount { get; set; }
        public int ErgazomenoiYpologismouMeAllagiKlimakiouCount { get; set; }
        public int ErgazomenoiYpologismouPouEcheiPartheiApofasiKlimakiouCount { get; set; }
        public int ErgazomenoiYpologismouPouEcheiPartheiApofasiVathmouCount { get; set; }
        public EntityDto YpologismenoGrafeio { get; set; }
    }
    /// <summary>
    /// Full calculation definition: a date range, a status and a reason, plus the filter values and
    /// decision subject texts. Most filters are nullable strings, ints, dates or flags.
    /// </summary>
    [EntityType("YpologismosProsopikou")]
    public class YpologismosProsopikouDto : EntityDto<int>
    {
        public string? Perigrafi { get; set; }
        public DateTime ImerominiaYpologismou { get; set; } = DateTime.Now;
        public DateTime? ImerominiaApo { get; set; }
        public DateTime? ImerominiaEos { get; set; }
        public KatastasiYpologismou Katastasi { get; set; } = KatastasiYpologismou.Neos;
        public LogosYpologismouProsopikou LogosYpologismou { get; set; }

        public string? Sfalmata { get; set; }
        public string? EksairesiEntagmenon { get; set; }
        public int EksairesiApospasmenon { get; set; }
        public string? TrexonVathmosApoApofaseis { get; set; }
        public string? KatastasiErgazomenou { get; set; }
        public string? Fylo { get; set; }
        public int? ApoIlikia { get; set; }
        public int? EosIlikia { get; set; }

        public string? EidosSymvasis { get; set; }
        public string? KatigoriaEkpaidefsis { get; set; }
        public string? Etiketes { get; set; }
        public string? EidosApasxolisis { get; set; }
        public string? EidosErgazomenou { get; set; }

        public string? Klados { get; set; }
        public string? Eidikotita { get; set; }
        public bool? EinaiVarea { get; set; }

        public string? Organogramma { get; set; }
        public string? Monada { get; set; }
        public bool? MeYpagomenesMonades { get; set; }

        public DateTime? ApoEnarksiSymvasis { get; set; }
        public DateTime? EosEnarksiSymvasis { get; set; }
        public DateTime? ApoLiksiSymvasis { get; set; }
        public DateTime? EosLiksiSymvasis { get; set; }
        public DateTime? ApoImerominiaDiorismou { get; set; }
        public DateTime? EosImerominiaDiorismou { get; set; }

        public string? ThemaApofasisVathmou { get; set; }
        public string? ThemaApofasisMK { get; set; }

        public string? EchontasYpopsinApofasisVathmou { get; set; }
        public string? EchontasYpopsinApofasisMK { get; set; }

        public string? EkseroumenoEidosApasxolisis { get; set; }
        public string? EkseroumenoEidosSymvasis { get; set; }
        public string? EkseroumenosKlados { get; set; }
        public string? EkseroumeniKatigoriaEkpaidefsis { get; set; }
        public string? EkseroumeniEidikotita { get; set; }

        /// <summary>
        /// Nullable flags that start as false, so leaving them unset reads as false instead of
        /// null; the value becomes null only when explicitly assigned.
        /// </summary>
        public bool? IsEmfanisiAnenergonKladonEnabled { get; set; } = false;
        public bool? IsEmfanisiAnenergonEidikotitonEnabled { get; set; } = false;
    }
    /// <summary>
    /// One employee's row in a calculation, with lists for the ladder steps and grades and for the
    /// ladder steps and grades from decisions.
    /// </summary>
    [EntityType("YpologismosProsopikouErgazomenos")]
    public class YpologismosProsopikouErgazomenosDto : YpologismosProsopikouErgazomenosBaseDto
    {
        public DateTime? ErgazomenosImerominiaDiorismou { get; set; }
        public DateTime? ErgazomenosImerominiaAnalipsisKathikontwn { get; set; }
        public bool YpologismosMeImerominiaDiorismou { get; set; }
        /// <summary>
        /// Recomputed on each read. With the flag set it uses the appointment date, otherwise the
        /// assumption-of-duties date, and it falls back to the current local time when the chosen
        /// date is null. It does not fall back to the other date: if the flag is true and only the
        /// assumption date exists, the result is DateTime.Now.
        /// </summary>
        public DateTime ImerominiaDiorismouAnalipsis => YpologismosMeImerominiaDiorismou ? ErgazomenosImerominiaDiorismou ?? DateTime.Now : ErgazomenosImerominiaAnalipsisKathikontwn ?? DateTime.Now;
        public List<KlimakioDto> Klimakia { get; set; }
        public List<VathmosDto> Vathmoi { get; set; }
        public List<KlimakioApofasiDto> KlimakiaApofasis { get; set; }
        public List<VathmosApofasiDto> VathmoiApofasis { get; set; }

    }
    #endregion
}
