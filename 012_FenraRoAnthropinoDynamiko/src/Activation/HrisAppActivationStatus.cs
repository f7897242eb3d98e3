/*
 * Carries activation state for the HR system: customer, running HrApp, current and latest version
 * with their ids, an update flag and an organization title. It also holds one StatusInfoDto per
 * product or module, each paired with a fixed Guid field. Each status starts as a fresh
 * StatusInfoDto, and the Is...ContractActive properties compare that status with
 * ConsoleAppStatus.Active, so they read false until a status is filled in.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.Activation;

public class HrisAppActivationStatus
{
    public Guid CustomerId { get; set; } = Guid.Empty;
        
    public HrApp? HrApp { get; set; }
        
    public string CurrentVersion { get; set; }
        
    public int CurrentVersionId { get; set; }
        
    public string LatestVersion { get; set; }
        
    public int LatestVersionId { get; set; }
        
    public bool NeedsUpdate { get; set; }

    //Informational Data
    public string OrganizationTitle { get; set; }

    public Guid HrProductId = new Guid("1cc1d5e2-a19a-4249-efe7-08d94dd846ac");

    public StatusInfoDto HrAppStatus { get; set; } = new StatusInfoDto();

    public bool IsHrisContractActive => this.HrAppStatus.Status == ConsoleAppStatus.Active;

    /// <summary>
    /// Defaults to DateTime.MinValue rather than null, so an unset expiry compares earlier than any
    /// real date.
    /// </summary>
    public DateTime HrisContractExpireDate { get; set; } = DateTime.MinValue;

    public Guid OrganogrammaProductId = new Guid("36da456f-7ba0-4e00-2849-08d67d5b4b7a");
    public StatusInfoDto OrganogrammaAppStatus { get; set; } = new StatusInfoDto();
    public bool IsOrganogrammaContractActive => this.OrganogrammaAppStatus.Status == ConsoleAppStatus.Active;
    public DateTime OrganogrammaContractExpireDate { get; set; } = DateTime.MinValue;


    public Guid ProsopikoModuleId = new Guid("a6778713-c55a-49a5-a476-08d9089b1e95");
    public StatusInfoDto ProsopikoModuleStatus { get; set; } = new StatusInfoDto();

    public Guid MisthodosiaModuleId = new Guid("1cc1d5e2-a19a-4249-efe7-08d94dd846ac");
    public StatusInfoDto MisthodosiaModuleStatus { get; set; } = new StatusInfoDto();

    public Guid AdiesMeEgriseisModuleId = new Guid("9da357eb-4b58-47d3-b55e-b97f5dc4efd7");
    public StatusInfoDto AdiesMeEgriseisModuleStatus { get; set; } = new StatusInfoDto();

    public Guid ParousiologioModuleId = new Guid("ccea75b4-7f97-424e-5126-08db98c12394");
    public StatusInfoDto ParousiologioModuleStatus { get; set; } = new StatusInfoDto();
}


public class StatusInfoDto
{
    /// <summary>
    /// Without this initializer a new status would hold the enum default 0, which is Active, and
    /// the contract checks would pass.
    /// </summary>
    public ConsoleAppStatus Status { get; set; } = ConsoleAppStatus.Undefined;

    /// <summary>
    /// Although nullable, this starts at DateTime.MinValue rather than null.
    /// </summary>
    public DateTime? ExpireDate { get; set; } = DateTime.MinValue;

    public string Message { get; set; }
}

public enum ConsoleAppStatus
{
    Active = 0,
    Undefined,
    Expired,
    NotIncluded
}
