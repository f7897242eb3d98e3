/*
 * Two employee data shapes. ErgazomenosDetailDto extends the personnel DTO with disability fields,
 * a calculation date, a flag and several related-record lists. ErgazomenosExportExcel adds an
 * export timestamp column to the snapshot report.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.Collections.Generic;
using System;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ErgazomenosDetailDto
        : ErgazomenosProsopikoDto
    {
        public bool HasAnapiria { get; set; }
        public Decimal? PosostoEnergisAnapirias { get; set; }
        public DateTime? ImerominiaAnapiriasEos { get; set; }
        /// <summary>
        /// ImerominiaYpologismou defaults to local DateTime.Now at construction.
        /// </summary>
        public DateTime ImerominiaYpologismou { get; set; } = DateTime.Now;
        public bool TerminateRelatedDatesWhenApochorisi { get; set; }

        /// <summary>
        /// Each of these lists starts empty, so callers can add rows without null checks.
        /// </summary>
        public List<ErgazomenosOrarioDto> OrariaErgazomenou { get; set; } = new();
        public List<ErgazomenosGlossaDto> Glosses { get; set; } = new();
        public List<ErgazomenosTitlosSpoudonDto> TitloiSpoudon { get; set; } = new();
        public List<ErgazomenosEpimorfosiDto> Epimorfoseis { get; set; } = new();
        public List<ErgazomenosDeksiotitaDto> Deksiotites { get; set; } = new();
        public List<MelosDto> Meloi { get; set; } = new();
        public List<ErgazomenosOikogeneiakiKatastasiDto> OikogeneiakesKatastaseis { get; set; } = new();
        /// <summary>
        /// Anapiries has no initializer and is null until assigned, unlike the lists above.
        /// </summary>
        public List<ErgazomenosAnapiriaDto> Anapiries { get; set; }
        
    }

    public class ErgazomenosExportExcel
        : ErgazomenosSnapshotReport
    {
        /// <summary>
        /// Order 620 places this column among the exported ones; the timestamp is taken when the
        /// object is built, not when the file is written.
        /// </summary>
        [TaldevelExportExcel(Order = 620, Perigafi = "Ημ. Εξαγωγής Δεδομένων")]
        public DateTime ImerominiaEksagogisDedomenon { get; set; } = DateTime.Now;
    }   
}
