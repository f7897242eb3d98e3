/*
 * List row for an employee document: creation and review dates, display descriptions and flags on
 * top of the document DTO.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System;
using System.Text.Json.Serialization;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType(entityName: "ErgazomenosEggrafo")]
    public class ErgazomenosEggrafoListDto
        : ErgazomenosEggrafoDto
    {
        public DateTime CreationTime { get; set; }
        public DateTime? ImerominiaApantisisElegxou { get; set; }
        public string ErgazomenosPerigrafi { get; set; }
        /// <summary>
        /// JsonIgnore drops EidosEggrafouPerigrafi and IsYpochreotiko from System.Text.Json output
        /// and input. They stay server-side only, while IsEggrafoAdeias is sent.
        /// </summary>
        [JsonIgnore]
        public string EidosEggrafouPerigrafi { get; set; }
        public bool IsEggrafoAdeias { get; set; }
        [JsonIgnore]
        public bool IsYpochreotiko { get; set; }        
    }
}
