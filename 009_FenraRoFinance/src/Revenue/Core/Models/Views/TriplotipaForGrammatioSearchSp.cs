/*
 * A result row for one document. It holds the Seira, ArithmosTriplotipou, date, kind and Ypallilos
 * name, two nullable totals, and the Ofeileths name, code and tax fields. Only Eispraxthen is
 * computed. It is NotMapped and derived on each read from ArxikoSinolikoPoso and SinolikoPoso, so
 * it follows any change to either total without being stored.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class TriplotipaForGrammatioSearchSp
    {
        public long ID { get; set; }
        public string Seira { get; set; }
        public int ArithmosTriplotipou { get; set; }
        public DateTime? HmerominiaEkdosis { get; set; }
        public string Perigrafi { get; set; }
        public string YpallilosOnoma { get; set; }
        public int? EidosParastatikouID { get; set; }
        public string EidosParastatikouPerigrafi { get; set; }
        public decimal? SinolikoPoso { get; set; }
        public decimal? ArxikoSinolikoPoso { get; set; }

        /// <summary>
        /// Original total minus current total, each null taken as 0. Arxiko 200 and Sinoliko 50 gives 150.
        /// Arxiko null and Sinoliko 150 gives -150. Both null gives 0.
        /// </summary>
        [NotMapped]
        public decimal Eispraxthen => (ArxikoSinolikoPoso ?? 0) - (SinolikoPoso ?? 0);

        public long OfeilethsID { get; set; }
        public string Eponymia { get; set; }
        public string Eponymo { get; set; }
        public string Onoma { get; set; }
        public string Kodikos { get; set; }
        /// <summary>
        /// ComputedAfm, XoraAfm and AFM are three separate string columns, and this class never
        /// combines or checks them against each other.
        /// </summary>
        public string ComputedAfm { get; set; }
        public string XoraAfm { get; set; }
        public string DOY { get; set; }
        public string AFM { get; set; }
        public int? YpallilosID { get; set; }
    }
}
