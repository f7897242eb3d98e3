/*
 * Create request on the core Request type: header values, XrimatikoiKatalogoiIDs as Int32 ids, and
 * Eggrafes of TriplotipoEggrafiCreateDto, both lists starting null.
 * CreateOrUpdateTriplotipoFromUiRequest uses long for the same ids, so an id above 2,147,483,647
 * fits only there.
 */
using FenraRo.Core.Models.Http;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class CreateTriplotipoRequest : Request
    {
        public Int32? SeiraId { get; set; }
        public DateTime HmerominiaEkdosis { get; set; }
        public string Perigrafi { get; set; }
        public Int64? OfeilethsId { get; set; }
        public IList<Int32> XrimatikoiKatalogoiIDs { get; set; }
        public Int32? AforaId { get; set; }
        public Int32 EidosParastatikouId { get; set; }
        public Int32? AitiologiaId { get; set; }
        public Int32? KatigoriaOfeiletiId { get; set; }
        public IList<TriplotipoEggrafiCreateDto> Eggrafes { get; set; }

    }
}
