/*
 * Holds one slip with a SimeioAnalosisId, dates, numbering, staff ids, notes and a list of
 * DeltioAnalosisEggrafiDto lines. Only Id, Etos and HmerominiaEkdosis are non-nullable value
 * types. Every other member may be null.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltioAnalosisDto
    {
        public int Id { get; set; }
        public int? EidosDeltiouApothikisId { get; set; }
        public int? SkoposDiakinisisId { get; set; }
        public int? SimeioAnalosisId { get; set; }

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
        
        public IList<DeltioAnalosisEggrafiDto> Eggrafes { get; set; }

        public DeltioAnalosisDto()
        {
            // The constructor starts the line list empty, so callers can add or enumerate lines
            // without first checking for null.
            Eggrafes = new List<DeltioAnalosisEggrafiDto>();
        }

    }
}
