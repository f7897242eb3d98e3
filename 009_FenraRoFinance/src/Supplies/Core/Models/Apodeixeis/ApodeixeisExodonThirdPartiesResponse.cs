/*
 * Carries a list of ApodeixiExodonThirdParties rows on top of the shared Response type. Neither
 * class has table or column mapping attributes, so both are transport shapes rather than stored
 * entities. The rows repeat several ApodeixiExodon fields but hold Tmima, Seira and Katastasi as
 * text where the entity holds ids and navigations.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Supplies.Core.Models.Apodeixeis
{
    public class ApodeixeisExodonThirdPartiesResponse: Response
    {
        /// <summary>
        /// Not initialized, so it is null until a caller assigns it, unlike Parastatika on each
        /// row, which starts as an empty list.
        /// </summary>
        public IList<ApodeixiExodonThirdParties> Entries { get; set; }
    }

    public class ApodeixiExodonThirdParties
    {
        public int Id { get; set; }

        public DateTime? HmeromhniaEkdosis { get; set; }

        public int? AA { get; set; }

        public string? Aitiologia { get; set; }
        public string? SynalasomenosEponymia { get; set; }

        public string? SynalasomenosAfm { get; set; }

        public string Tmima { get; set; }

        public string? Seira { get; set; }

        public decimal? Poso { get; set; }

        public string? TrapezikosLogariasmosArithmos { get; set; }

        public string? TrapezikosLogariasmosTrapeza { get; set; }

        public DateTime? TrapezikosHmKatathesis { get; set; }

        public IList<ParastatikaApodeixewnThirdPartiesDto> Parastatika { get; set; } = new List<ParastatikaApodeixewnThirdPartiesDto>();

        public string? SynalasomenosIBAN { get; set; }
        
        public string? Katastasi { get; set; }
    }
}
