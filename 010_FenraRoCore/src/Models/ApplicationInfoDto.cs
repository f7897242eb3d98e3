/*
 * Aggregates activation status with hosting, version and contract info; the last three start as
 * new objects, while activation status starts null.
 */
namespace FenraRo.Core.Models;

public class ApplicationInfoDto
{
    public ApplicationInfoDto()
    {
    }

    public IAppActivationStatus AppActivationStatus { get; set; }

    public TaldevelHostingInfo TaldevelHostingInfo { get; set; } = new();

    public ProductVersionsInfoDto ProductVersionsInfo { get; set; } = new();

    public ProductContractInfoDto ProductContractInfo { get; set; } = new();
}
