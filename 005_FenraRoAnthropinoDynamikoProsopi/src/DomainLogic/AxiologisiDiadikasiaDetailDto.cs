/*
 * Two transfer shapes for the same entity: a detail form, and a list form that repeats the same
 * four fields and adds the integer SinoloErgazomenon.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class AxiologisiDiadikasiaDetailDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public string Scholia { get; set; }
        public int EtosAfora { get; set; }
        /// <summary>
        /// Nullable, so null means no date has been set.
        /// </summary>
        public DateTime? ImerominiaOristikopoiisis { get; set; }
    }

    public class AxiologisiDiadikasiaListDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public string Scholia { get; set; }
        public int EtosAfora { get; set; }
        public DateTime? ImerominiaOristikopoiisis { get; set; }

        public int SinoloErgazomenon { get; set; }
    }
}
