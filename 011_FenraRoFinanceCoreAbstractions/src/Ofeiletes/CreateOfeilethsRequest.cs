/*
 * Request body with the fields of an Ofeilets record, derived from Request: mostly strings, plus
 * nullable ids, dates and flags. UpdateOfeilethsRequest inherits from it, so any field added here
 * also becomes part of the update body.
 */
using FenraRo.Core.Models.Http;
using System;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class CreateOfeilethsRequest : Request
    {
        public string Eponymia { get; set; }
        public string AFM { get; set; }
        public string Arithmos { get; set; }
        public string Eponymo { get; set; }
        public string Fax { get; set; }
        public string Kodikos { get; set; }
        public string Odos { get; set; }
        public string Onoma { get; set; }
        public string Patronymo { get; set; }
        public string Mitronymo { get; set; }
        public string Poli { get; set; }
        public string Tilefono { get; set; }
        public string TaxidromikosKodikos { get; set; }
        public string DiefthinsiEidopitiriou { get; set; }
        public string Email { get; set; }
        public DateTime? HmeromhniaGennhshs { get; set; }
        public string ArithmosAnagnoristikouEggrafou { get; set; }
        public string DiakritikosTitlos { get; set; }
        public DateTime? HmeromhniaApenergopoihshs { get; set; }
        public string SxoliaApenergopoihshs { get; set; }
        public string Nomos { get; set; }
        public string Perioxh { get; set; }
        /// <summary>
        /// The lookup ids are nullable so a request can leave them unset. OfeilethsDtoValidator
        /// targets OfeilethsDto, not this class, so nothing shown here requires DoyId or
        /// KatigoriaId.
        /// </summary>
        public int? DoyId { get; set; }
        public int? EpaggelmaId { get; set; }
        /// <summary>
        /// This id is short? while the ids around it are int?, so copying it to or from int fields
        /// needs a cast.
        /// </summary>
        public short? EidosAnagnoristikouEggrafouId { get; set; }
        public int? AitiologiaApenergopoihshsId { get; set; }
        public string OnomateponymoSyzygou { get; set; }
        public int? KatigoriaId { get; set; }
        /// <summary>
        /// If nothing assigns XoraAfm it stays "EL", the same default OfeilethsDto uses.
        /// </summary>
        public string XoraAfm { get; set; } = "EL";
        public bool AllowZeroVat { get; set; }
        public string EidikaSxolia { get; set; }
        public string GenikaSxolia { get; set; }
        public string TilefonoKinito { get; set; }
        /// <summary>
        /// DoyPerigrafi carries a text next to DoyId, and the two are set independently.
        /// </summary>
        public string DoyPerigrafi { get; set; }
        public bool? IsGenikiKivernisi { get; set; }
        public bool? IsFysikoProsopo { get; set; }
        public string KalikratisOrganismos { get; set; }
    }
}
