/*
 * Groups one employee's payroll calculation details and advance payments under an optional
 * calculation id.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Dtos.Ypologismos
{
    public class YpologismoiErgazomenouGroupedDto
    {
        public int? YpologismosMisthodosiasId { get; set; }
        /// <summary>
        /// Neither list is initialized here, so both stay null until a caller assigns them.
        /// </summary>
        public List<YpologismosMisthodosiasErgazomenosDetailDto> YpologismosMisthodosiasList { get; set; }
        public List<ProkatavoliDto> ProkatavolesList { get; set; }
    }
}
