/*
 * Wraps a payroll employee snapshot for Excel export and adds an export timestamp column. The
 * wrapper exposes the snapshot as its single attributed property at Order 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Dtos.ErgazomenosMisthodosia
{
    public class ErgazomenosMisthodosiaListExportExcel : ErgazomenosProsopikoBaseDto
    {
        [TaldevelExportExcel(Order = 0)]
        public ErgazomenosMisthodosiaExportExcel Ergazomenos { get; set; }
    }

    public class ErgazomenosMisthodosiaExportExcel : ErgazomenosMisthodosiaSnapshotDto
    {
        /// <summary>
        /// Set to local DateTime.Now when the object is constructed, so each exported row carries
        /// its creation time unless a caller overwrites it.
        /// </summary>
        [TaldevelExportExcel(Perigafi = "Ημ. Εξαγωγής Δεδομένων", Order = 620)]
        public DateTime ImerominiaEksagogisDedomenon { get; set; } = DateTime.Now;
    }
}
