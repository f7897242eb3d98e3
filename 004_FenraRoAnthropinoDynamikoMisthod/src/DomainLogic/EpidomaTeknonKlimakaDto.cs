/*
 * One dated row, from ImerominisApo to an optional ImerominisEos. It pairs an integer Plithos with
 * a decimal Poso.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class EpidomaTeknonKlimakaDto : EntityDto<int>
{
    public DateTime ImerominisApo { get; set; }
    public DateTime? ImerominisEos { get; set; }
    public int Plithos { get; set; }
    public decimal Poso { get; set; }
}
