/*
 * Defines EidosMisthodosiasDetailDto, which has length-limited text fields, flags and a list of
 * history rows, and EidosMisthodosiasIstorikoDto, the row type of that list. Each history row
 * carries a start date, an optional end date, flags, a ForosKatigoriaId and optional type ids. The
 * MaxLength attributes only declare limits for DataAnnotations validation. Nothing in these
 * classes checks them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class EidosMisthodosiasDetailDto : EntityDto<int>
{
    public int? KodikosTaldevel { get; set; }
    [MaxLength(2)] public string KodikosEmfanisis { get; set; }
    [MaxLength(50)] public string Perigrafi { get; set; }
    [MaxLength(1000)] public string Sxolia { get; set; }
    public string Odigies { get; set; }
    /// <summary>
    /// Starts as an empty list, so a new detail record has no history rows instead of null.
    /// </summary>
    public List<EidosMisthodosiasIstorikoDto> IstorikoEidous { get; set; } = new List<EidosMisthodosiasIstorikoDto>();
    public bool EpitrepetePliromiAnadromikon { get; set; }
    public bool EpitrepeteYpologismosAnadromikon { get; set; }
    public bool EinaiAnadromiko { get; set; }
    public int? ErgodotisId { get; set; }
    public bool EinaiProsthetesApodoxesDayk { get; set; }
    
    public ParousiologioEidosDedomenon DedomenaParousiologiouPouMporeiNaXrisimopoiisei { get; set; }

    /// <summary>
    /// Gives the code followed by the display code in parentheses. For example, 12 and "AB" give
    /// "12 (AB)". A null KodikosTaldevel formats as empty, giving " (AB)".
    /// </summary>
    public string CombinedAA => $"{KodikosTaldevel} ({KodikosEmfanisis})";
}

[EntityType("EidosMisthodosiasIstoriko")]
public class EidosMisthodosiasIstorikoDto :EntityDto<int>
{
    public string KodikosTaldevel { get; set; }
    public DateTime ImerominiaApo { get; set; }
    /// <summary>
    /// Nullable, unlike ImerominiaApo, so a row can have a start date without an end date.
    /// </summary>
    public DateTime? ImerominiaEos { get; set; }
    public bool EnasYpologismosAnaMina { get; set; }
    public bool YpologismosMonoAnaMina { get; set; }
    public int ForosKatigoriaId { get; set; }
    public bool EcheiImeresAsfalisis { get; set; }
    public bool EcheiApergia { get; set; }
    public bool EcheiApousia { get; set; }
    public bool EcheiApodochesAstheneias { get; set; }
    public bool EinaiApodochesAstheneias { get; set; }

    public int EidosMisthodosiasId { get; set; }
    public int? EapTyposApodoxonId { get; set; }
    public int? IkaTyposApodochonId { get; set; }
    public int? FmyTyposApodoxonId { get; set; }
}
