/*
 * Holds an optional employee id and two optional dates as filter criteria on top of
 * AbstractFiltersFormRequest, with no logic of its own.
 */
using System;
using FenraRo.AnthropinoDynamiko.Abstractions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// All three properties are nullable, so a request may carry any subset of them.
    /// </summary>
    public class ErgazomenosDetailBasicFormRequest : AbstractFiltersFormRequest
    {
        ///<inheritdoc cref="DataModel.ErgazomenosDetailBasicFormRequest.ErgazomenosId"/>
        public int? ErgazomenosId { get; set; }

        ///<inheritdoc cref="DataModel.ErgazomenosDetailBasicFormRequest.ImerominiaYpologismou"/>
        public DateTime? ImerominiaYpologismou { get; set; }

        ///<inheritdoc cref="DataModel.ErgazomenosDetailBasicFormRequest.ImerominiaDiorismouAnalipsis"/>
        public DateTime? ImerominiaDiorismouAnalipsis { get; set; }
    }
}
