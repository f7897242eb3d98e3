/*
 * Request shape that pairs one YpologismosMisthodosiasId with the AnadromikoListDto items sent
 * with it.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class AnadromikaProsPliromiRequestDto
{
    public int YpologismosMisthodosiasId { get; set; }
    public IEnumerable<AnadromikoListDto> Anadromika { get; set; }
}
