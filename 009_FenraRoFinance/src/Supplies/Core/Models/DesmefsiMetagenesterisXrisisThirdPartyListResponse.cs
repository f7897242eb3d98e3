/*
 * Response wrapper and flat DTO for third-party listings, where each entry carries a decision
 * number and date, an amount, a Ka string and a year.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Supplies.Core.Models
{
    public class DesmefsiMetagenesterisXrisisThirdPartyListResponse: Response
    {
        public IList<DesmefsiMetagenesterisXrisisThirdPartyDto> Entries { get; set; }
    }


	public class DesmefsiMetagenesterisXrisisThirdPartyDto
	{
		public int Id { get; set; }
		public string ArithmosApofasis { get; set; }
		public DateTime HmeromhniaApofasis { get; set; }
		public decimal Poso { get; set; }
		/// <summary>
		/// The null! initializer only silences nullable warnings; the value is still null until
		/// assigned.
		/// </summary>
		public string Ka { get; set; } = null!;
		public int Etos { get; set; }
    }
}
