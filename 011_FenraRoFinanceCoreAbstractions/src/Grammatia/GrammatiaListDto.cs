/*
 * Flat row shape for listing records: an id, two flags, dates and an amount sit beside ready-made
 * display strings. EidosEispraksis and TroposEispraksis appear twice, once as text and once as
 * nullable short ids.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class GrammatiaListDto
    {
        public long Id { get; set; }

        public bool EinaiEgkyro { get; set; }

        public bool Akyrotiko { get; set; }

        public string Etos { get; set; }

        /// <summary>
        /// Non-nullable, so a row that never sets it reads DateTime.MinValue, not null.
        /// </summary>
        public DateTime HmerominiaEkdosis { get; set; }

        public string SeiraAA { get; set; }

        public string Perigrafi { get; set; }

        public string EidosEispraksis { get; set; }

        public string TroposEispraksis { get; set; }

        /// <summary>
        /// Nullable, unlike SinolikoPoso below, so rows without a value can be told apart from
        /// zero.
        /// </summary>
        public int? ArthroGenikisLogistikis { get; set; }

        public decimal SinolikoPoso { get; set; }

        public int? ArithmosKathimerinou { get; set; }

        public string Eponymia { get; set; }

        public string AFM { get; set; }

        public string Ypalilos { get; set; }

        public string TrapezikosLogariasmos { get; set; }

        public short? EidosEispraksisId { get; set; }

        public short? TroposEispraksisId { get; set; }

    }
}
