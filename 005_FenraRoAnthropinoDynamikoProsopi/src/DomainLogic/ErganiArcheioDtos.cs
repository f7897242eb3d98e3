/*
 * Data shapes for ErganiArcheio records, the employees listed in them, lookup lists and flat
 * employee rows. ErganiArcheioBaseDto, ErganiArcheioDto and ErganiArcheioDetailDto form a chain,
 * each adding fields. All three carry the same EntityType name, so they describe one entity at
 * growing levels of detail. The detail level nests ErganiArcheioErgazomenosDto rows, which point
 * back to their record through ArcheioErganiId. The lookup DTOs each pair an entity id with code
 * and description strings. ErganiErgazomenosBasicDto and ErganiErgazomenosDto are plain classes
 * with no entity id and no EntityType attribute.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
#pragma warning disable IDE1006 // Στυλ ονομάτων
    [EntityType(entityName: "ErganiArcheio")]
    public class ErganiArcheioBaseDto
        : EntityDto<int>
#pragma warning restore IDE1006 // Στυλ ονομάτων
    {
        public string Perigrafi { get; set; }        
        
        public TyposArcheiouErgani TyposArcheiouErgani { get; set; }
        /// <summary>
        /// Nothing in this class ties Anartithike to ImProtAnartisis or ArProtAnartisis; whoever
        /// sets one must keep the others in step.
        /// </summary>
        public bool Anartithike { get;  set; }
        public DateTime? ImProtAnartisis { get; set; }
        public string ArProtAnartisis { get; set; }
        public string Sxolia { get; set; }
        public Guid? DmsId { get; set; }
        /// <summary>
        /// DateTime.Now is read at each construction, in local time. A payload that leaves this
        /// property out keeps that construction time rather than null, while an explicit null
        /// clears it.
        /// </summary>
        public DateTime? ImerominiaElegxouSymvaseon { get; set; } = DateTime.Now;
    }

    [EntityType(entityName: "ErganiArcheio")]
    public class ErganiArcheioDto
        : ErganiArcheioBaseDto
    {
        /// <summary>
        /// Not computed from TyposArcheiouErgani here; it stays null unless set.
        /// </summary>
        public string TyposArcheiouErganiDescription { get; set; }
        /// <summary>
        /// A stored number, separate from the Ergazomenoi list in the detail subclass; nothing here
        /// keeps the two equal.
        /// </summary>
        public int PlithosErgazomenon { get; set; }
    }

    [EntityType(entityName: "ErganiArcheio")]
    public class ErganiArcheioDetailDto
        : ErganiArcheioDto
    {
        /// <summary>
        /// No initializer, so the list is null until assigned.
        /// </summary>
        public List<ErganiArcheioErgazomenosDto> Ergazomenoi { get; set; }
    }

    [EntityType(entityName: "ErganiArcheioErgazomenos")]
    public class ErganiArcheioErgazomenosDto
        : EntityDto<int>
    {
        /// <summary>
        /// Employee identity fields are copied flat into the row as strings beside the id, so the
        /// row can be shown without loading the employee.
        /// </summary>
        public int ErgazomenosId { get; set; }
        public string ErgazomenosKodikos { get; set; }
        public string ErgazomenosAfm { get; set; }
        public string ErgazomenosAmka { get; set; }
        public string ErgazomenosOnoma { get; set; }
        public string ErgazomenosEponimo { get; set; }
        public string ErgazomenosOnomaPatros { get; set; }
        public string ErgazomenosOnomaMitros { get; set; }

        public string Scholia { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without a linked SymvasiErgani record.
        /// </summary>
        public int? SymvasiErganiId { get; set; }

        /// <summary>
        /// Back-reference to the owning ErganiArcheio; it is 0 until set, because it is a plain
        /// int.
        /// </summary>
        public int ArcheioErganiId { get; set; }
    }

    [EntityType(entityName: "ErganiEidikiPeriptosi")]
    public class ErganiEidikiPeriptosiDto
        : EntityDto<int>
    {
        public string Perigrafi { get; set; }
    }

    [EntityType(entityName: "ErganiEidikotita")]
    public class ErganiEidikotitaDto
        : EntityDto<int>
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }
    }

    [EntityType(entityName: "ErganiEpipedoMorfosis")]
    public class ErganiEpipedoMorfosisDto
        : EntityDto<int>
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }
    }

    /// <summary>
    /// Plain class with no id; both date fields are nullable, so an open-ended or unknown period
    /// stays null.
    /// </summary>
    public class ErganiErgazomenosBasicDto
    {        
        public string Afm { get; set; }
        public string Eponimo { get; set; }
        public string Onoma { get; set; }
        public string PaterasOnoma { get; set; }
        public string AaParartimatos { get; set; }
        public DateTime? SimvasiEnarxi { get; set; }
        public DateTime? SimvasiLiksi { get; set; }
    }

    public class ErganiErgazomenosDto
        : ErganiErgazomenosBasicDto
    {
        public string PaterasEponimo { get; set; }
        public string MiteraEponimo { get; set; }
        public string MiteraOnoma { get; set; }
        public string ToposGennisis { get; set; }
        /// <summary>
        /// Not nullable, so an unset birth date reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime HmerominiaGennisis { get; set; }
        public string Filo { get; set; }
        public string Ypikootita { get; set; }
        public string OikKatastasi { get; set; }
        /// <summary>
        /// Int fields such as this default to 0, so a zero cannot be told apart from a value that
        /// was never supplied.
        /// </summary>
        public int ArithmosTeknwn { get; set; }
        public string Doy { get; set; }
        public string OrganismosKiriasAsfalisis { get; set; }
        public string Ama { get; set; }
        public string Amka { get; set; } 
        public string ArithmosDeltiouAnergias { get; set; }
        public string ArithmosVivliariouAnilikou { get; set; }
        public string TaytotitaTipos { get; set; }
        public string TaytotitaArithmos { get; set; }
        public string TaytotitaEkdousaArxi { get; set; }
        public DateTime? TaytotitaHmerominiaEkdosis { get; set; }
        public DateTime? TaytotitaHmerominiaLiksisIsxios { get; set; }
        public string Dieythinsi { get; set; }
        public string TaxidromikosKwdikas { get; set; }
        public string Kalikratis { get; set; }
        public string Tilefono { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Eidikotita { get; set; }
        public string EkpaideytikoEpipedo { get; set; }
        public string EpaggelmatikiKatartisi { get; set; }        
        public string AntikimenoKatartisis { get; set; }
        public string ThematikoPedio { get; set; }
        public string ThematikiEnotita { get; set; }
        public string EidosForeaKatartisis { get; set; }        
        public DateTime? KatartisiEnarksi { get; set; }
        public DateTime? KatartisiLiksi { get; set; }
        public int DiakriaSeWres { get; set; }
        public int EtosApoktisis { get; set; }
        public string KseniGlossa1 { get; set; }
        public string KseniGlossa2 { get; set; }
        public string KseniGlossa3 { get; set; }
        public string KseniGlossa4 { get; set; }
        public string GnosisYpologiston { get; set; }
        public string GnosisYpologistonAllo { get; set; }
        public string AdeiaAskisewsEpaggelmatos { get; set; }
        public string EidosAdeias { get; set; }
        public string ForeasEkdosisAdeias { get; set; }
        public string ArAdeias { get; set; }
        public string EidikotitaAdeias { get; set; }        
        public string Xaraktirismos { get; set; }
        public string Orario { get; set; }
        public string Dialima { get; set; }
        public string SxesiApasxolisis { get; set; }
        public string Kathestos { get; set; }
        /// <summary>
        /// Uses double, unlike the decimal hour fields in SymvasiErganiBaseDto.
        /// </summary>
        public double OresEvdomadieos { get; set; }
        
        public string Step92 { get; set; }
        public string ProgrammaOAED { get; set; }
        public string FormaTeleytaiasEnimerosis { get; set; }
        public string KodikosSistimatos { get; set; }
        public string EidikiPeriptosi { get; set; }
        public DateTime? AnaggeliaOAED { get; set; }
        public int EtiProipiresias { get; set; }
        /// <summary>
        /// Nullable booleans keep three states: true, false and not given.
        /// </summary>
        public bool? ArxikopoiisiEtous { get; set; }
        public bool? Taytopoiisi { get; set; }
        public string AitiologiaYperorias { get; set; }
        public string ImeresEvromadieasApasxolisis { get; set; }        
    }


#pragma warning disable IDE1006 // Στυλ ονομάτων
    [EntityType(entityName: "ErganiIpiresiaSEPE")]
    public class ErganiIpiresiaSEPEDto
        : EntityDto<int>
#pragma warning restore IDE1006 // Στυλ ονομάτων
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }
    }
    
    [EntityType(entityName: "ErganiIpiresiaOAED")]
    public class ErganiIpiresiaOAEDDto
        : EntityDto<int>
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }
    }


    /// <summary>
    /// Unlike the other lookups, the code field is named KodikosErgani and an extra OtaPerigrafi
    /// description is carried.
    /// </summary>
    [EntityType(entityName: "ErganiKoinotita")]
    public class ErganiKoinotitaDto
        : EntityDto<int>
    {
        public string KodikosErgani { get; set; }
        public string Perigrafi { get; set; }
        public string OtaPerigrafi { get; set; }
    }

    [EntityType(entityName: "ErganiLogosPeratosis")]
    public class ErganiLogosPeratosisDto
        : EntityDto<int>
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }

    }
    /// <summary>
    /// Same code-and-description shape as the other lookup DTOs.
    /// </summary>
    [EntityType(entityName: "ErganiProgrammaOAED")]
    public class ErganiProgrammaOAEDDto
        : EntityDto<int>
    {
        public string Kodikos { get; set; }
        public string Perigrafi { get; set; }
    }
    

}
