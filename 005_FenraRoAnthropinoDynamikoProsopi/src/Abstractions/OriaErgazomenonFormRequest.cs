/*
 * Carries a list of ErgazomenoiIds, null unless assigned.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class OriaErgazomenonFormRequest
    {
        public List<int> ErgazomenoiIds { get; set; }
    }
}
