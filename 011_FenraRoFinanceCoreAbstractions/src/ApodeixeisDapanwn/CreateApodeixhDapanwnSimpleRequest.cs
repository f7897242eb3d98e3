/*
 * Request with an optional TrapezikosLogariasmosID and the Axiografo number, issue date, holder,
 * type id and amount; every property is nullable, so any may be left unset.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisDapanwn;

public class CreateApodeixhDapanwnSimpleRequest
{
    public int? TrapezikosLogariasmosID { get; set; }

    public string? AxiografoArithmos { get; set; }

    public DateTime? AxiografoHmEkdoshs { get; set; }

    public string? AxiografoDikaiouxos { get; set; }

    public int? EidosAxiografouId { get; set; }
    public decimal? AxiografoPoso { get; set; }
}
