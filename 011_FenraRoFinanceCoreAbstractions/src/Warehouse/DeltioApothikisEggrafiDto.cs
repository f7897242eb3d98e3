/*
 * One line of a warehouse slip. It carries product and location ids, a unit string, decimal
 * amounts and quantity, text fields, nullable state and date fields, a serial start number and a
 * barcode.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltioApothikisEggrafiDto
    {
        public int Id { get; set; }
        public int? ProionId { get; set; }
        public int DeltioApothikisId { get; set; }

        public int? XorosApothikefsisId { get; set; }
        public int? EidosXorouApothikefsisId { get; set; }
        public int? ApothikiId { get; set; }
        public int? XorosApodesmefsisId { get; set; }

        public string MonadaMetrisis  { get; set; }
        /// <summary>
        /// These amounts are plain stored decimals, and only AxiaProEkptosis may be null. Nothing
        /// links them. For example, Posotita 2 and Axia 10 with EkptosiEpiTisEkato 10 do not fill
        /// EkptosiPoso or KathariAxia by themselves.
        /// </summary>
        public decimal Axia { get; set; }
        public decimal Posotita { get; set; }
        public decimal? AxiaProEkptosis { get; set; }
        public decimal EkptosiEpiTisEkato { get; set; }
        public decimal EkptosiPoso { get; set; }
        public decimal KathariAxia { get; set; }
        public decimal SinolikiAxiaMeFpa { get; set; }
        public decimal Fpa { get; set; }
        public string Perigrafi { get; set;
        }
        public decimal AxiaFpa { get; set; }
        public string Kodikos { get; set; }

        public string Xristis { get; set; }
        public string Katastasi { get; set; }
        public DateTime? HmerominiaKatagrafis { get; set; }
        public bool? IsAnalosimo { get; set; }
        /// <summary>
        /// Nullable int, so a line without a serial range carries null rather than 0.
        /// </summary>
        public int? SerialNumberStart { get; set; }
        public string Barcode { get; set; }
        
    }
}
