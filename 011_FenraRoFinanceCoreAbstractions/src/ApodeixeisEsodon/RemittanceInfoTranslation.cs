/*
 * Result row linking a RemittanceInfo string to an EidosXreosisId and a XreosiId.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class RemittanceInfoTranslation
{
    public string? RemittanceInfo { get; set; }

    public short EidosXreosisId { get; set; }

    public long XreosiId { get; set; }
}
