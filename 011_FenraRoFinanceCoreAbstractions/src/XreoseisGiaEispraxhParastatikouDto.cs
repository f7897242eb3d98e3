/*
 * Flat row combining a document's Seira, number, issue date, Ofeiletis and employee fields with
 * the amounts PosoTriplotipou, Eispraxthen and Ypoloipo. Eispraxthen and Ypoloipo are non-nullable
 * decimals that default to 0, while PosoTriplotipou and most ids are nullable. Ypalilos is text,
 * kept separately from YpallilosID.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions;

public class XreoseisGiaEispraxhParastatikouDto
{
    public long ID { get; set; }
    public short? Katastasi { get; set; }
    public string Seira { get; set; }
    public int ArithmosTriplotipou { get; set; }
    public DateTime? HmerominiaEkdosis { get; set; }
    public string Perigrafi { get; set; }
    public string Ypalilos { get; set; }
    public int? EidosParastatikouID { get; set; }
    public string EidosParastatikouPerigrafi { get; set; }
    public decimal? PosoTriplotipou { get; set; }
    public int? ArthroGenLog { get; set; }
    public long OfeilethsID { get; set; }
    public string OfeiletisEponymia { get; set; }
    public string OfeiletisAFM { get; set; }
    public int? YpallilosID { get; set; }
    public decimal Eispraxthen { get; set; }
    public decimal Ypoloipo { get; set; }
    public int? TroposPliromisID { get; set; }
    public string TroposPliromisPerigrafis { get; set; }
}
