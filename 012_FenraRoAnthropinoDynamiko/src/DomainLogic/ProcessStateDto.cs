/*
 * Reports a process's progress as an info text, an error text and a float percentage.
 */
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    public class ProcessStateDto : IDto
    {
        public string Info { get; set; }
        public string Error { get; set; }
        public float Percentage { get; set; }
    }
}
