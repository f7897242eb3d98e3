/*
 * Full view of an Oikothen document: year and number, issue date, series, service, department and
 * employee ids with their texts, a copy of the Ofeilets fields, an optional linked
 * ApodeixhEsodonDto, totals, and the Entries lines as OikothenEggrafhDto. OikothenDtoValidator
 * requires five of these fields.
 */
using System;
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenDto
    {
        /// <summary>
        /// Id is int here, while OikothenListDto.Id and OikothenEggrafhDto.OikothenId are long.
        /// </summary>
        public int Id { get; set; }
        public string Etos { get; set; }
        public long? AAOikothen { get; set; }
        public DateTime? HmerominiaEkdosis { get; set; }
        public int? SeiraId { get; set; }
        public string SeiraPerigrafi { get; set; }
        public int? YpiresiaId { get; set; }
        public string Ypiresia { get; set; }
        public int? YpiresiaAA { get; set; }
        public int? TmimaId { get; set; }
        public string Tmima { get; set; }
        public int? TmimaAA { get; set; }
        public string Perigrafi { get; set; }
        public int? YpalilosId { get; set; }
        public string Ypalilos { get; set; }
        public bool? EinaiEgkyro { get; set; }
        /// <summary>
        /// long? matches the long Id of OfeilethsDto. The validator rejects a null value.
        /// </summary>
        public long? OfeilethsId { get; set; }
        public string Kodikos { get; set; }
        public string AFM { get; set; }
        public string XoraAfm { get; set; }
        public string ComputedAfm { get; set; }
        public string DOY { get; set; }
        public string Eponymia { get; set; }
        public string Eponymo { get; set; }
        public string Onoma { get; set; }
        public string Epaggelma { get; set; }
        public string Odos { get; set; }
        public string Arithmos { get; set; }
        public string Poli { get; set; }
        public string TaxidromikosKodikos { get; set; }
        public string Tilefono { get; set; }
        public int? EfarmogiId { get; set; }
        public long? PerioxhId { get; set; }
        public int? ApodeixhId { get; set; }
        /// <summary>
        /// Apodeixh holds the nested dto and ApodeixhId only the key, and either can be set without
        /// the other.
        /// </summary>
        public ApodeixhEsodonDto Apodeixh { get; set; }
        public bool? IsAkyrotiko { get; set; }
        public string SinolikoPosoEggrafonOlografos { get; set; }
        /// <summary>
        /// A non-nullable decimal, so it reads 0 when unset. It holds a stored value and is not
        /// summed from Entries here. SinolikoPosoEggrafonOlografos is a separate string that
        /// nothing here keeps in step with it.
        /// </summary>
        public decimal SinolikoPosoEggrafon { get; set; }
        /// <summary>
        /// Entries has no initializer and is null until assigned.
        /// </summary>
        public ICollection<OikothenEggrafhDto> Entries { get; set; }
    }
}
