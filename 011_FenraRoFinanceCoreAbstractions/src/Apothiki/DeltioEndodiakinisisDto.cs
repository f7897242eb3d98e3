/*
 * Holds one warehouse slip: nullable type and purpose ids, several dates, numbering fields, staff
 * ids, free-text notes and a list of DeltioEndodiakinisisEggrafiDto lines. Only Id, Etos and
 * HmerominiaEkdosis are non-nullable value types. They read 0, 0 and DateTime.MinValue until set.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class DeltioEndodiakinisisDto
    {

        public int Id { get; set; }
        public int? EidosDeltiouApothikisId { get; set; }
        public int? SkoposDiakinisisId { get; set; }

        public DateTime? HmerominiaKataxorisis { get; set; }
        public DateTime? HmerominiaParalavis { get; set; }
        public DateTime? HmerominiaApostolis { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }

        public int? Arithmos { get; set; }
        public string Seira { get; set; }
        public int? KatholikosArithmos { get; set; }
        public DateTime? HmerominiaMetavolis { get; set; }
        public int Etos { get; set; }

        public int? KataxoritisId { get; set; }
        public int? ArmodiosYpalilosId { get; set; }

        public int? EkdotisId { get; set; }

        public string Paratiriseis { get; set; }
        
        public IList<DeltioEndodiakinisisEggrafiDto> Eggrafes { get; set; }

        public DeltioEndodiakinisisDto()
        {
            // The list starts empty, so lines can be added or enumerated at once without a null
            // check. The public setter can still replace it, including with null.
            Eggrafes = new List<DeltioEndodiakinisisEggrafiDto>();
        }

    }
}
