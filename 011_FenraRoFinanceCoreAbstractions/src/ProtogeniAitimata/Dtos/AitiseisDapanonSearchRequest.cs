/*
 * Search request with optional From and To dates and an optional TmimaId.
 */
using System;
using Newtonsoft.Json;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;

public class AitiseisDapanonSearchRequest : Request
{
    public DateTime? From { get; set; }
    public DateTime? To { get; set; }
    public int? TmimaId { get; set; }
}
