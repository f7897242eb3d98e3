/*
 * Creates an ApodeixhEsodon from the ParastatikoEsodon given by ParastatikoEsodonId.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateApodeixhEsodonFromParastatikoEsodonRequest: CreateApodeixiEsodonBaseRequest
    {
        public long ParastatikoEsodonId { get; set; }
    }
}
