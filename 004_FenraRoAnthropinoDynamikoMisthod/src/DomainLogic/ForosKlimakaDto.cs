/*
 * Defines five row shapes, each keyed by an Etos year. ForosKlimakaDto and
 * ForosKlimakaMeiosisEkptosisDto hold a PosoApo to PosoEos range. ForosEkptosiDto,
 * ForosEkptosiProstatevomenouMelousDto and ForosEkptosiAnapiriasDto hold single amounts, counts or
 * percentages. The classes have no logic of their own.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class ForosKlimakaDto: EntityDto<int>
	{
		public int Etos { get; set; }
		public decimal PosoApo { get; set; }
		public decimal PosoEos { get; set; }
		public decimal Pososto { get; set; }
	}

	public class ForosEkptosiDto : EntityDto<int>
	{
		public int Etos { get; set; }
		public decimal Poso { get; set; }
		public decimal Pososto { get; set; }
	}
	public class ForosEkptosiProstatevomenouMelousDto : EntityDto<int>
	{
		public int Etos { get; set; }
		public int PlithosMelon { get; set; }
		public decimal PosoEkptosis { get; set; }
	}

	public class ForosEkptosiAnapiriasDto : EntityDto<int>
	{
		public int Etos { get; set; }
		public decimal PosostoAnapirias { get; set; }
        public decimal PosostoEkptosis { get; set; }
    }

    /// <summary>
    /// Pairs a decimal range with two reduction amounts and a PosostoMeiosis, and bounds it by the
    /// integer EosProstatevomenaMeli.
    /// </summary>
    public class ForosKlimakaMeiosisEkptosisDto : EntityDto<int>
    {
        public int Etos { get; set; }
        public decimal PosoApo { get; set; }
        public decimal PosoEos { get; set; }
        public decimal SinolikoPosoMeiosis { get; set; }
        public decimal PosoMeiosisKlimakas { get; set; }
        public decimal PosostoMeiosis { get; set; }
        public int EosProstatevomenaMeli { get; set; }
    }
}
