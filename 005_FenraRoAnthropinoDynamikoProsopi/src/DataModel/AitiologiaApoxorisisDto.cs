/*
 * Entity DTO with an int key, tagged AitiologiaApoxorisis, holding one required Perigrafi string.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

[EntityType("AitiologiaApoxorisis")]
public class AitiologiaApoxorisisDto : EntityDto<int>
{
    /// <summary>
    /// Περιγραφή
    /// </summary>
    public string Perigrafi { get; set; } = null!;
}
