/*
 * Reports the progress of a batch email send: counts, start, completion and stopping-error flags,
 * a message, and errors that each carry text and a navigation URL.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions
{
    public class SendEmailProgressDto
    {
        public string EntityId { get; set; } //for entities api return => used as Id with other kind of Data
        public string Message { get; set; }
        /// <summary>
        /// Starts as an empty list, so errors can be appended without a null check.
        /// </summary>
        public List<SendEmailProgressError> Errors { get; set; } = new List<SendEmailProgressError>();
        public int ProcessedCount { get; set; }
        public int TotalCount { get; set; }
        public bool Started { get; set; }
        public bool Completed { get; set; }
        public bool HasStoppingError { get; set; }
    }

    public class SendEmailProgressError
    {

        public string Message { get; set; }
        public string NavigateUrl { get; set; }
    }
}
