/*
 * Extends SyndesiParousiologiouDto with an AnadromikoId, and can also be built from an existing
 * base instance by copying that instance's properties across one by one.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
  public class AnadromikoParousiologioDto : SyndesiParousiologiouDto
  {
    public int AnadromikoId { get; set; }

    public AnadromikoParousiologioDto()
    {

    }

    /// <summary>
    /// Copies seven base properties and leaves AnadromikoId at its default of 0, so the caller must
    /// set it afterwards. A null baseDto throws NullReferenceException on the first read.
    /// </summary>
    public AnadromikoParousiologioDto(SyndesiParousiologiouDto baseDto)
    {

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
