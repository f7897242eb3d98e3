/*
 * Request shapes for creating a Misthodotiki, either alone through its base DTO fields or paired
 * with a CreateApodeixhDapanwnSimpleRequest.
 */
using FenraRo.Finance.Core.Abstractions.ApodeixeisDapanwn;

namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
    public class CreateMisthodotikiRequest : MisthodotikiBaseDto
    {
    }

    public class CreateMisthodotikiWithExoflisiRequest
    {
        public CreateMisthodotikiRequest Misthodotiki { get; set; }

        public CreateApodeixhDapanwnSimpleRequest Apodeixh { get; set; }
    }
}
