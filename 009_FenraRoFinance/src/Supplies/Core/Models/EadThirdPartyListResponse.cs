/*
 * Response wrapper and flat DTO for listing Ead records to third parties. The series and Ka arrive
 * as plain strings rather than navigation objects, alongside the number, date, KIMDIS and Diavgeia
 * references and the amount.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Supplies.Core.Models
{
    public class EadThirdPartyListResponse: Response
    {
        public IList<EadThrirdPartyDto> Entries { get; set; }
    }


    public class EadThrirdPartyDto
    {
        public int Id { get; set; }
        public string Seira { get; set; }
        public int AA { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }
        public string KimdisAdam { get; set; }
        public string DiavgeiaAda { get; set; }
        public decimal Poso { get; set; }
        public string KA { get; set; }
        public string KaPerigrafi { get; set; }
        public int? ApodesmeveiApoId { get; set; }
    }
}
