/*
 * An optional Adam string and an optional HmerominiaAnartisis date.
 */
using System;
namespace FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;

public class StoixeiaKimdisDto
{
    public string? Adam { get; set; }
    public DateTime? HmerominiaAnartisis { get; set; }
}
