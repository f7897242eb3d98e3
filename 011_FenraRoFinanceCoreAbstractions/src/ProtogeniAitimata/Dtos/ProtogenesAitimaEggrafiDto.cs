/*
 * One line of a primary request: value and VAT fields, CpvCode, quantity, type ids, StoixeiaKimdis
 * and StoixeiaDesmefsis rows.
 */
using System.Collections.Generic;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;

public class ProtogenesAitimaEggrafiDto
{
    public int Id { get; set; }
    public int AA { get; set; }
    public decimal? Axia { get; set; }
    public string? CpvCode { get; set; }
    public string? EidosPerigrafi { get; set; }
    public decimal? Fpa { get; set; }
    public decimal? KathariAxia { get; set; }
    public decimal? AxiaFpa { get; set; }
    public decimal? SinolikiAxiaMeFpa { get; set; }
    public string? MM { get; set; }
    public string? Omada { get; set; }
    /// <summary>
    /// The only non-nullable amount here, so an unset quantity reads as 0 rather than null.
    /// </summary>
    public decimal Posotita { get; set; }
    public int? XaraktirismosEidousId { get; set; }
    public int? ErgasiaTypeId { get; set; }
    /// <summary>
    /// Unlike StoixeiaDesmefsis, which starts as an empty list, this has no initializer and is null
    /// until assigned.
    /// </summary>
    public StoixeiaKimdisDto StoixeiaKimdis { get; set; }
    public IList<ProtogenesEggrafi_DesmefsiDto> StoixeiaDesmefsis { get; set; } = new List<ProtogenesEggrafi_DesmefsiDto>();
}
