/*
 * Employee fields are held as before-and-after pairs, alongside the ErganiArcheio contract data
 * shapes. PliroforiesErgazomenouProsEnimerosi groups one PliroforiaErgazomenou per field. Each
 * entry keeps the old and new value together with an Update flag that marks whether the change
 * should be applied. SymvasiErganiBaseDto holds the SymvasiErgani record: dates, hours, amounts
 * and optional ids of ErganiArcheio lookup rows. SymvasiErganiDto adds nothing and shares its
 * entity name.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class PliroforiesErgazomenouProsEnimerosi
    {
        /// <summary>
        /// Only the id is a plain value; every other property is null until a PliroforiaErgazomenou
        /// is assigned.
        /// </summary>
        public int ErgazomenosId { get; set; }

        public PliroforiaErgazomenou<string> Onoma { get; set; }
        public PliroforiaErgazomenou<string> Eponimo { get; set; }
        /// <summary>
        /// Value-typed fields use nullable type arguments, so an absent old or new value is null
        /// rather than a default like 0 or DateTime.MinValue.
        /// </summary>
        public PliroforiaErgazomenou<Fylo?> Fylo { get; set; }
        public PliroforiaErgazomenou<DateTime?> ImerominiaGennisis { get; set; }
        public PliroforiaErgazomenou<string> OnomaPatros { get; set; }
        public PliroforiaErgazomenou<string> EponimoPatros { get; set; }
        public PliroforiaErgazomenou<string> OnomaMitros { get; set; }
        public PliroforiaErgazomenou<string> EponimoMitros { get; set; }
        public PliroforiaErgazomenou<string> Amka { get; set; }
        public PliroforiaErgazomenou<int?> EidosTaftotitasId { get; set; }
        public PliroforiaErgazomenou<string> ArithmosTaftotitas { get; set; }
        public PliroforiaErgazomenou<DateTime?> ImerominiaTautotitas { get; set; }
        public PliroforiaErgazomenou<string> EkdotisTautotitas { get; set; }
        public PliroforiaErgazomenou<string> Arithmos { get; set; }
        public PliroforiaErgazomenou<string> Odos { get; set; }
        public PliroforiaErgazomenou<string> TK { get; set; }
        public PliroforiaErgazomenou<string> Stathero { get; set; }
        public PliroforiaErgazomenou<string> Email { get; set; }
        public PliroforiaErgazomenou<string> Fax { get; set; }
    }

    public class PliroforiaErgazomenou<T>
    {
        /// <summary>
        /// The old value goes first in the Pair and the new one second. For example, oldValue "A"
        /// and newValue "B" give Pair("A","B").
        /// </summary>
        public PliroforiaErgazomenou(T oldValue, T newValue)
        {
            Value = new Pair<T, T>(oldValue, newValue);
        }

        /// <summary>
        /// Update defaults to false, so a pair is only marked for applying when a caller sets it.
        /// </summary>
        public bool Update { get; set; }
        public Pair<T, T> Value { get; set; }
    }


    [EntityType(entityName: "SymvasiErgani")]
    public class SymvasiErganiBaseDto
        : EntityDto<int>
    {
        public DateTime? ImerominiaAnaggelias { get; set; }        
        public DateTime? ImerominiaTropopoiisis { get; set; }
        public DateTime? ImerominiaTeleftaiasErgasias { get; set; }
        public bool ApozimiosiApolisisIDAX { get; set; }
        public bool ProtiForaMisthotos { get; set; }
        public bool SystatikiEpistoli { get; set; }
        public string OresDialleimatos { get; set; }        
        /// <summary>
        /// DialleimaEntosOrariou defaults to true at construction; an explicit null overrides it.
        /// </summary>
        public bool? DialleimaEntosOrariou { get; set; } = true;
        /// <summary>
        /// The start and end times are TimeSpan values with no date part; nothing here checks that
        /// the start comes before the end.
        /// </summary>
        public TimeSpan? OraEnarksisErgasias { get; set; }
        public TimeSpan? OraApochorisisErgasias { get; set; }
        public ImeresApasxolisisOrariou ImeresEvdomadiaios { get; set; }
        public bool PsifiakiOrganosi { get; set; }
        public bool EcheiKartaOrometrisis { get; set; }
        /// <summary>
        /// The minute counts are plain ints and read 0 when not supplied.
        /// </summary>
        public int EueliktiProselefsiLepta { get; set; }
        public int LeptaDialleimatos { get; set; }
        public bool KartaErgasias { get; set; }
        public string OresImeresErgasias { get; set; }
        /// <summary>
        /// Hour and amount fields are nullable decimals, so missing values stay null instead of 0.
        /// </summary>
        public decimal? OresEvdomadiaios { get; set; }
        public decimal? SymvatikesOresEvdomadiaios { get; set; }
        public decimal? MiktesApodoxes { get; set; }
        public decimal? ErgodotikesEisforesAdeias { get; set; }
        public decimal? ApodoxesAdeias { get; set; }
        public decimal? ApodoxesEpidomatosAdeias { get; set; }
        /// <summary>
        /// Nullable, so null means no override is set.
        /// </summary>
        public int? ImeresKanonikisOverride { get; set; }
        public decimal? Oromisthio { get; set; }
        public string ArVivliouAnilikou { get; set; }
        public string ArAdeiasErgasias { get; set; }
        public string LogosPeratosisSxolio { get; set; }
        public int EtiProypiresias { get; set; }
        public string Paratiriseis { get; set; }
        public string ParatiriseisE11 { get; set; }

        /// <summary>
        /// SymvasiId is a required int and reads 0 until set. The lookup ids below are nullable, so
        /// each link is optional.
        /// </summary>
        public int SymvasiId { get; set; }
        public int? ErganiEpipedoMorfosisId { get; set; }
        public int? ErganiLogosPeratosisId { get; set; }
        public int? ErganiEidikotitaId { get; set; }
        public int? ErganiEidikiPeriptosiId { get; set; }
        public int? ErganiProgrammaOAEDId { get; set; }
        public int? ErganiEpidomaApoIpiresiaOAEDId { get; set; }        
    }

    /// <summary>
    /// Same fields and entity name as the base; it exists as a separate type with no additions.
    /// </summary>
    [EntityType(entityName: "SymvasiErgani")]
    public class SymvasiErganiDto
        : SymvasiErganiBaseDto
    {
    }
}
