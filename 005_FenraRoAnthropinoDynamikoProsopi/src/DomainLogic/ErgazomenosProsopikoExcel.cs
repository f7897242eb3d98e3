/*
 * Holds one flat record of ErgazomenosProsopiko data, tagged with the same EntityType string as
 * ErgazomenosProsopikoDto but without inheriting any base class. Its scalar fields are grouped
 * into the Basic, OrganogrammaErgazomenoFields and Vasika Paramas Sxesis regions, followed by a
 * run of fields outside any region. Almost every value-type field is nullable, so an unset value
 * stays null instead of turning into 0, false or an enum's zero member. Only ErgazomenosId,
 * ErgodotisId and Varea are non-nullable value types, and they read 0 or false when never set.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgazomenosProsopiko")]
    public class ErgazomenosProsopikoExcel
    {

        #region Basic

        /// <summary>
        /// Non-nullable, so a record that never receives an id reads 0 here, and nothing
        /// distinguishes that from a real id of 0.
        /// </summary>
        public int ErgazomenosId { get; set; }
        public int ErgodotisId { get; set; }
        public string Onoma { get; set; }
        public KatastasiErgazomenou? Katastasi { get; set; }
        public string Eponimo { get; set; }
        public string OnomaPatros { get; set; }
        public string EponimoPatros { get; set; }
        public string Afm { get; set; }
        public Fylo? Fylo { get; set; }
        public string OnomaMitros { get; set; }
        public string EponimoMitros { get; set; }
        public string Amka { get; set; }
        public int? EidosTaftotitasId { get; set; }
        public string ArithmosTaftotitas { get; set; }
        public DateTime? ImerominiaGennisis { get; set; }
        public string ArithmosMitroouIka { get; set; }
        public string Kodikos { get; set; }
        public string PaliosKodikos { get; set; }
        /// <summary>
        /// Declared as bool? here while ErgazomenosProsopikoDto uses plain bool, so moving values
        /// between the two needs a rule for null.
        /// </summary>
        public bool? PalaiosAsfalismenos { get; set; }
        public DateTime? ImerominiaDiorismou { get; set; }
        public DateTime? ImerominiaAnalipsisKathikontwn { get; set; }
        public TroposLeitourgiasYpologismou? TroposLeitourgiasYpologismou { get; set; }

        #endregion

        #region OrganogrammaErgazomenoFields

        public string Periochi { get; set; }
        public string Odos { get; set; }
        public string Arithmos { get; set; }
        public string TK { get; set; }
        public string Stathero { get; set; }
        public string Kinito { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Scholio { get; set; }


        #endregion

        #region Vasika Paramas Sxesis

        public int? EidosSymvasisId { get; set; }
        public EidosApascholisis? EidosApascholisis { get; set; }
        public EidosErgazomenou? EidosErgazomenou { get; set; }
        public DateTime? Eos { get; set; }
        public DateTime? Apo { get; set; }
        /// <summary>
        /// Not initialised, so it is null unless assigned, and code reading it must handle null as
        /// well as an empty list.
        /// </summary>
        public List<int> SymvasiEtiketesIds { get; set; }
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
        public int? KladosId { get; set; }
        public int? EidikotitaId { get; set; }

        public int? ArchikosPinakasKlimakionId { get; set; }
        /// <summary>
        /// A plain bool in a class of nullable fields, so a record that never sets it reads false,
        /// with no way to tell "unset" from "false".
        /// </summary>
        public bool Varea { get; set; }
        public int? OrarioId { get; set; }
        #endregion
        /// <summary>
        /// These trailing fields sit outside every region but follow the same nullable pattern, so
        /// each reads null when not supplied.
        /// </summary>
        public DateTime? ImerominiaAnaggelias { get; set; }
        public int? EpipedoMorfosisErganiId { get; set; }
        public TimeSpan? OraProtisErgasias { get; set; }
        public bool? ProtiForaMisthotos { get; set; }
        public bool? SistatikiEpistoli { get; set; }
        public int? ProgrammaOAEDId { get; set; }
        public int? EpidomaProgrammatosOAEDId { get; set; }
        /// <summary>
        /// The amount and hour fields are nullable decimals, so a missing value stays null rather
        /// than becoming 0.
        /// </summary>
        public decimal? MiktesApodoxes { get; set; }
        public decimal? Oromisthio { get; set; }
        public decimal? OresEvdomadiaios { get; set; }
        public int? ErganiEidikotitaId { get; set; }
        public string OresImeresErgasias { get; set; }

    }
}
