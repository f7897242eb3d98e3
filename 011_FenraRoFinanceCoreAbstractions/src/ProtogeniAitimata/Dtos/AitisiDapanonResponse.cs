/*
 * Response carrying a single AitisiDapanonDto, which is null when none is set.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;

public class AitisiDapanonResponse : Response
{
    public AitisiDapanonDto? AitisiDapanon { get; set; }
}
