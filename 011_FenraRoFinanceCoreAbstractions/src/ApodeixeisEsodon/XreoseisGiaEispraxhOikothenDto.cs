/*
 * Flat view of one Oikothen record: its ids, each paired with a display string for the series, the
 * employee and the Ofeiletis, plus the issue date, the total PosoOikothen and its optional
 * OikothenEggrafhDto lines.
 */
using System;
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.Oikothen;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class XreoseisGiaEispraxhOikothenDto
{
    public long OikothenID { get; set; }

    public int AAOikothen { get; set; }

    public int SeiraID { get; set; }
    public string? Seira { get; set; }

    public string? Perigrafi { get; set; }

    public DateTime HmerominiaEkdosis { get; set; }

    public int YpalilosID { get; set; }
    public string? Ypalilos { get; set; }

    public long OfeilethsID { get; set; }
    public string? Kodikos { get; set; }
    public string? AFM { get; set; }
    public string? Eponymia { get; set; }

    public decimal PosoOikothen { get; set; }
    
    /// <summary>
    /// Null unless filled in, and nothing here ties these lines to PosoOikothen.
    /// </summary>
    public IList<OikothenEggrafhDto>? Eggrafes { get; set; }
}
