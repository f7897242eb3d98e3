/*
 * Extends the shared Response with an optional RemittanceInfo string and four decimal amounts; no
 * relation between the amounts is computed here.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.PraxeisEidopoiisis
{
    public class YpoloipoKodikouPliromisResponseDto : Response
    {
        public string? RemittanceInfo { get; set; }

        public decimal CurrentKatharoPoso { get; set; }

        public decimal CurrentProsafksisi { get; set; }

        public decimal CurrentKrathseis { get; set; }

        public decimal YpoloipoProsPliromi { get; set; }
    }
}
