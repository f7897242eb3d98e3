/*
 * Read-side line DTO that extends the base line. It exposes its amounts through IPosaParastatikou
 * and IPosaParastatikouWithEktposi using explicit members that forward to its own properties, so
 * shared amount code reads and writes the same storage. EidosXreosis is computed from
 * EidosXreosisId, and ApodeixhEggrafesInfo starts as an empty list.
 */
using FenraRo.Finance.Core.Abstractions.Parastatika;
using FenraRo.Finance.Core.Abstractions.Proionta;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class TriplotipoEggrafiDto : TriplotipoEggrafiBaseDto, IPosaParastatikouWithEktposi, IPosaParastatikou
	{
        public short? EidosXreosisId { get; set; }
        public long? XreosiId { get; set; }
        public decimal Poso { get; set; }
        /// <summary>
        /// PosoFpa is a separate amount from the inherited PosostoFpa; the interface maps FPA to
        /// PosostoFpa and AxiaFPA to this one.
        /// </summary>
        public decimal PosoFpa { get; set; }
        public long? GenLogId { get; set; }
        public decimal? Axia { get; set; }

        public string Kodikos { get; set; }
        public string EidosXreosis
        {
            get
            {
                // Ids 1 to 4 each return a fixed Greek label, while a null id or any other value
                // falls to the default empty string. With no setter, the label comes only from the
                // id.
                switch (EidosXreosisId)
                {
                    case 1:
                        return "Χρηματικός Κατάλογος";
                    case 2:
                        return "Βεβαιωτικό Σημείωμα";
                    case 3:
                        return "Κράτηση";
                    case 4:
                        return "Παραστατικό Εσόδων";
                    default:
                        return String.Empty;
                }
            }
        }
        public decimal AxiaProEkptosis { get; set; }
        public decimal EkptosiEpiTisEkato { get; set; }
        public decimal EkptosiPoso { get; set; }
        public int? XarakthrismosEidousId { get; set; }
        public int? EkxorisiEggrafiId { get; set; }
        public long? EkxorisiOfeilethId { get; set; }
        public long? IdProigoumenisXrisis { get; set; }
        public int? EkxorisiEidosXreosisId { get; set; }
        public Guid? EkxorisiTransactionId { get; set; }
        public bool? KEPYO_LianikesSynallages { get; set; }
        public long? AutoCreatedByXkeId { get; set; }
        public decimal? FpaBibliou { get; set; }
        public long? ApodeixhEggrafiId { get; set; }

        public string KA { get; set; }
		public ProionDto Proion { get; set; }

		#region Do not map by Automapper
		/// <summary>
		/// Explicit members can be reached only through an interface reference, so they are not
		/// among the class's public properties.
		/// </summary>
		decimal IPosaParastatikouWithEktposi.EkptosiPososto
		{
			get => this.EkptosiEpiTisEkato;
			set => this.EkptosiEpiTisEkato = value;
		}
		decimal IPosaParastatikou.KathariAxia
		{
			get => this.Poso;
			set => this.Poso = value;
		}
		decimal IPosaParastatikou.FPA
		{
			get => this.PosostoFpa;
			set => this.PosostoFpa = value;
		}
		decimal IPosaParastatikou.AxiaFPA
		{
			get => this.PosoFpa;
			set => this.PosoFpa = value;
		}
		decimal IPosaParastatikou.SinolikiAxiaMeFPA
		{
			get => this.SinolikoPoso;
			set => this.SinolikoPoso = value;
		}
		decimal IPosaParastatikou.Axia
		{
			// A null Axia reads as 0 through the interface, and writing that 0 back stores 0, so
			// after one round trip the null becomes 0.
			get => this.Axia.GetValueOrDefault();
			set => this.Axia = value;
		}
		#endregion

		public IList<ApodeixhEggrafiInfo> ApodeixhEggrafesInfo { get; set; } = new List<ApodeixhEggrafiInfo>();
    }
}
