/*
 * AkyrosiApodeixiEsodonRequest carries AitiologiaAkirosis, and
 * CreateAkyrotikiApodeixiEsodonRequest extends it with a nullable HmeromhniaEkdosis.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateAkyrotikiApodeixiEsodonRequest : AkyrosiApodeixiEsodonRequest
    {
        public DateTime? HmeromhniaEkdosis { get; set; }
    }

    public class AkyrosiApodeixiEsodonRequest
    {
        public string AitiologiaAkirosis { get; set; }
    }
}
