/*
 * A request that holds a single string, Sinartisi, with no other fields and no validation.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class PerigrafesParametronRequestDto
    {
        public string Sinartisi { get; set; }

    }
}
