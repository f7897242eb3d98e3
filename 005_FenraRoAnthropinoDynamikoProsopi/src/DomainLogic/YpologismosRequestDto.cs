/*
 * Carries the employee id and date for a requested calculation.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class YpologismosRequestDto
{
    public int ErgazomenosId { get; set; }
    public DateTime ImerominiaYpologismou { get; set; }
}
