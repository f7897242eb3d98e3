/*
 * Holds one Ergodotis record as a flat set of settable properties, plus two read-only values
 * derived from EidosErgodoti, and implements IStoicheiaEpikoinonias. Related records are
 * referenced only by integer identifiers. The only non-nullable own properties are Perigrafi,
 * Paramethorio, EidosErgodoti and OrganogrammaId. Prefix groups such as Ergani, Ekprosopos,
 * VevaionErgani, TexnikosAsfaleias and IatrosErgasias are spread out as sibling fields rather than
 * nested objects.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("Ergodotis")]
    public class ErgodotisDto : EntityDto<int>, IStoicheiaEpikoinonias
    {
        public string Perigrafi { get; set; }
        public string? AFM { get; set; }
        public string? AME { get; set; }
        public string? Syntomografia { get; set; }
        public int? Plithismos { get; set; }
        public bool Paramethorio { get; set; }
        public EidosErgodoti EidosErgodoti { get; set; }
        /// <summary>
        /// Recomputed on every read through EnumHelper.GetDescription, so it always follows the
        /// current EidosErgodoti and has no setter to keep in step.
        /// </summary>
        public string EidosErgodotiDescription => EnumHelper.GetDescription(EidosErgodoti);
        /// <summary>
        /// Also derived on each read, through the IsDimosiouDikaiou extension on EidosErgodoti.
        /// Changing EidosErgodoti changes this flag.
        /// </summary>
        public bool DimosiouDikaiou => EidosErgodoti.IsDimosiouDikaiou();
        public string? KodikosOrganismouEAP { get; set; }
        public DateTime? ImerominiaAnoigmatos { get; set; }
        public DateTime? ImerominiaKleisimatos { get; set; }
        public string? Drastiriotita { get; set; }  // KAD - keimeno
        public string? IkaYpokatastimaKodikos { get; set; }
        public string? ApdPerigrafiYpografonta { get; set; }
        /// <summary>
        /// Unlike the other identifiers here, this is a plain int, so an unset value reads as 0
        /// rather than null.
        /// </summary>
        public int OrganogrammaId { get; set; }
        public int? DoyId { get; set; }
        public int? MonadaIdGrafeiouAdeion { get; set; }
        public int? ProepilegmenosLogariasmosId { get; set; }
        public int? AutodioikisiId { get; set; }
        public string? Periochi { get; set; }
        public string? Odos { get; set; }
        public string? Arithmos { get; set; }
        public string? TK { get; set; }
        public string? Stathero { get; set; }
        public string? Kinito { get; set; }
        public string? Fax { get; set; }
        public string? Email { get; set; }
        /// <summary>
        /// The Ergani fields are independent nullable values. Nothing in this class checks them
        /// against each other or against the rest of the record.
        /// </summary>
        public int? ErganiIpiresiaSEPEId { get; set; }
        public int? ErganiIpiresiaOAEDId { get; set; }
        public string? ErganiUsername { get; set; }
        public string? ErganiPassword { get; set; }
        public string? ErganiKodikosErgodoti { get; set; }
        public int? ErganiKoinotitaId { get; set; }
        public string? ErganiKadKyriasDrastiriotitas { get; set; }
        public string? EkprosoposOnoma { get; set; }
        public string? EkprosoposEponimo { get; set; }
        public string? EkprosoposAfm { get; set; }
        public int? EkprosoposDoyId { get; set; }
        public string? EkprosoposTilefona { get; set; }
        public string? VevaionErganiOnoma { get; set; }
        public string? VevaionErganiEponimo { get; set; }
        public string? VevaionErganiIdiotita { get; set; }
        public string? VevaionErganiAfm { get; set; }
        public int? VevaionErganiDoyId { get; set; }
        public string? VevaionErganiDiefthynsi { get; set; }
        public string? VevaionErganiTilefono { get; set; }
        /// <summary>
        /// The TexnikosAsfaleias and IatrosErgasias blocks have the same seven-field shape:
        /// Eponimo, Onoma, Afm, EtisiesOres held as a string rather than a number,
        /// ArProtocolDikaiologitikon, an IsxysEosDikaiologitikon date and an OrarioId.
        /// </summary>
        public string? TexnikosAsfaleiasEponimo { get; set; }
        public string? TexnikosAsfaleiasOnoma { get; set; }
        public string? TexnikosAsfaleiasAfm { get; set; }
        public string? TexnikosAsfaleiasEtisiesOres { get; set; }
        public string? TexnikosAsfaleiasArProtocolDikaiologitikon { get; set; }
        public DateTime? TexnikosAsfaleiasIsxysEosDikaiologitikon { get; set; }
        public int? TexnikosAsfaleiasOrarioId { get; set; }
        public string? IatrosErgasiasEponimo { get; set; }
        public string? IatrosErgasiasOnoma { get; set; }
        public string? IatrosErgasiasAfm { get; set; }
        public string? IatrosErgasiasEtisiesOres { get; set; }
        public string? IatrosErgasiasArProtocolDikaiologitikon { get; set; }
        public DateTime? IatrosErgasiasIsxysEosDikaiologitikon { get; set; }
        public int? IatrosErgasiasOrarioId { get; set; }
    }
}
