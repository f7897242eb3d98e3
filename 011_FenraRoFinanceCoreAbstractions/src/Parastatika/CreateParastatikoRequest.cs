/*
 * Request shapes for creating a Parastatiko, either alone through its base DTO fields or paired
 * with a CreateApodeixhDapanwnSimpleRequest.
 */
using FenraRo.Finance.Core.Abstractions.ApodeixeisDapanwn;

namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
    public class CreateParastatikoRequest : ParastatikoBaseDto
    {

    }

    public class CreateParastatikoWithExoflisiRequest
    {
        public CreateParastatikoRequest Parastatiko { get; set; }

        public CreateApodeixhDapanwnSimpleRequest Apodeixh { get; set; }
    }
}
