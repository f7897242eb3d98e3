/*
 * SyndesiParousiologiouDto carries a KatastasiParousiologiou id, description, Etos and Minas plus
 * two ParousiologioEidosDedomenon values. YpologismosMisthodosiasParousiologioDto adds a
 * YpologismosMisthodosiasId and can be built either empty or by copying every property from an
 * existing SyndesiParousiologiouDto.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class SyndesiParousiologiouDto : EntityDto<int>
    {
        public int KatastasiParousiologiouId { get; set; }
        public string KatastasiParousiologiouPerigrafi { get; set; }
        public int KatastasiParousiologiouEtos { get; set; }
        public int KatastasiParousiologiouMinas { get; set; }
        public ParousiologioEidosDedomenon DedomenaPouTheloumeNaXrisimopoithoun { get; set; }
        public ParousiologioEidosDedomenon DedomenaPouMporeiNaXrisimopoiiseiToEidosMisthodosias { get; set; }
    }
    public class YpologismosMisthodosiasParousiologioDto : SyndesiParousiologiouDto
    {
        public int YpologismosMisthodosiasId { get; set; }
        /// <summary>
        /// Declaring the copying constructor would otherwise remove the implicit parameterless one,
        /// so this keeps construction without arguments available.
        /// </summary>
        public YpologismosMisthodosiasParousiologioDto() { }
        /// <summary>
        /// The copy leaves YpologismosMisthodosiasId at 0, so it has to be set separately. A null
        /// baseDto throws NullReferenceException on the first read.
        /// </summary>
        public YpologismosMisthodosiasParousiologioDto(SyndesiParousiologiouDto baseDto) 
        {
            // Each property added to SyndesiParousiologiouDto needs a matching line here, or it
            // keeps its default value in the copy.
            Id = baseDto.Id;
            KatastasiParousiologiouId = baseDto.KatastasiParousiologiouId;
            KatastasiParousiologiouPerigrafi = baseDto.KatastasiParousiologiouPerigrafi;
            KatastasiParousiologiouEtos = baseDto.KatastasiParousiologiouEtos;
            KatastasiParousiologiouMinas = baseDto.KatastasiParousiologiouMinas;
            DedomenaPouTheloumeNaXrisimopoithoun = baseDto.DedomenaPouTheloumeNaXrisimopoithoun;
          DedomenaPouMporeiNaXrisimopoiiseiToEidosMisthodosias = baseDto.DedomenaPouMporeiNaXrisimopoiiseiToEidosMisthodosias;
        }
    }

}
