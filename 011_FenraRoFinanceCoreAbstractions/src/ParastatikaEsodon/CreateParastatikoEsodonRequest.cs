/*
 * Splits the create request in two. CreateParastatikoEsodonBaseRequest sits on the core Request
 * type, and a subclass adds HmerominiaEkdosis, OfeilethsId and Send2myDATA. The base is also
 * nested alone inside CreateParastatikoEsodonWithApodeixhRequest, so in that use it carries none
 * of those three values.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ParastatikaEsodon
{
    public class CreateParastatikoEsodonRequest : CreateParastatikoEsodonBaseRequest
    {
        public DateTime HmerominiaEkdosis { get; set; }
        public long? OfeilethsId { get; set; }

        public bool Send2myDATA { get; set; }
    }

    public class CreateParastatikoEsodonBaseRequest : Request
    {
        public Int32? SeiraId { get; set; }
        public string Perigrafi { get; set; }
        public Int32? AforaId { get; set; }
        public Int32 EidosParastatikouId { get; set; }
        public DateTime HmerominiaApostolis { get; set; }
        public Int32? AitiologiaId { get; set; }
        public Int32? KatigoriaOfeiletiId { get; set; }
        public string MyDataInvoiceType { get; set; }
        public Int64? MyDataInvoiceMark { get; set; }
        public string MyDataInvoiceUID { get; set; }
        public string MyDataQRCode { get; set; }
        public string TelosTag { get; set; }
        /// <summary>
        /// Eggrafes has no initializer, so it stays null unless the caller sets it, unlike the
        /// lists in the Oikothen requests.
        /// </summary>
        public IList<TriplotipoEggrafiCreateDto> Eggrafes { get; set; }

    }
}
