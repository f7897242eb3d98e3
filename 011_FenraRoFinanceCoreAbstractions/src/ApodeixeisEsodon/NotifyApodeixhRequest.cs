/*
 * Payload for NotifyApodeixhAsync: an ApodeixhId plus optional RemittanceInfo entries.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class NotifyApodeixhRequest
{
    public int ApodeixhId { get; set; }

    public RemittanceInfo[]? RemittanceInfo { get; set; }
}
