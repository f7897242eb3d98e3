/*
 * Carries an error message with the type and id of the entity it concerns.
 */
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    public class ErrorDto : IDto
    {
        public string EntityType { get; set; }
        public string EntityId { get; set; }
        public string Message { get; set; }
    }
}
