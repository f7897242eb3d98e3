/*
 * Extends CreateApodeixiEsodonBaseRequest with a nested base document request and a Send2myDATA
 * flag, which the nested base type lacks.
 */
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

namespace FenraRo.Finance.Core.Abstractions.ParastatikaEsodon
{
	public class CreateParastatikoEsodonWithApodeixhRequest : CreateApodeixiEsodonBaseRequest
	{
		public CreateParastatikoEsodonBaseRequest ParastatikoEsodon { get; set; }

		public bool Send2myDATA { get; set; }
	}
}
