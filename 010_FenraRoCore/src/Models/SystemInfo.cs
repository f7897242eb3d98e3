/*
 * Describes a host and its product: hardware, hosting paths, log files, contract and module
 * details, versions, and database server and machine information. SystemInfo gathers machine data
 * and holds a HardwareInfo, a SqlServerInfo and lists of runtimes and key-value properties.
 * ProductContractInfoDto holds its modules, and ProductVersionsInfoDto groups installed and
 * available versions. Constructors create nested objects and lists only where shown, so those
 * start non-null while other references start null.
 */
using FenraRo.Core.Models.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Core.Models;

public class HardwareInfo
{
    public int LogicalCPUs { get; set; }

    /// <summary>
    /// Whole gigabytes as an int, so fractional memory cannot be represented.
    /// </summary>
    public int PhysicalMemoryInGb { get; set; }
}

public class HostingEnvironmentDto
{
    public string ApplicationName { get; set; }

    public string ContentRootPath { get; set; }

    public string EnvironmentName { get; set; }

    public string WebRootPath { get; set; }
}

public class LogFileInfoDto
{
    public string FileName { get; set; }

    public string FileNameBase64 { get; set; }

    public DateTime LastModified { get; set; }

    public long FileSize { get; set; }
}

public class ProductContractInfoDto
{
    /// <summary>
    /// Starts ProductModules as an empty list, so a new instance has a non-null list.
    /// </summary>
    public ProductContractInfoDto()
    {
        ProductModules = new List<ProductModuleDetailDto>();
    }

    public Guid ContractId { get; set; }

    public Guid CustomerId { get; set; }

    public string CustomerTitle { get; set; }

    public Guid SupportCompanyId { get; set; }

    public string SupportCompanyTitle { get; set; }

    public DateTime ActivationDate { get; set; }

    public DateTime ExpireDate { get; set; }

    public Guid ProductId { get; set; }

    public string ProductName { get; set; }

    public List<ProductModuleDetailDto> ProductModules { get; set; }
}

public class ProductModuleDetailDto
{
    public Guid Id { get; set; }
    public string Title { get; set; }
    public bool IsActive { get; set; }
}

public class ProductVersionDto
{
    public int Id { get; set; }

    public VersionType VersionType { get; set; }

    /// <summary>
    /// Formats DateRelease as day/month/year for display, and also in edit fields because
    /// ApplyFormatInEditMode is true.
    /// </summary>
    [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:dd/MM/yyyy}")]
    public DateTime DateRelease { get; set; }

    public string? VersionNumber { get; set; }

    public string? VersionArticleTitle { get; set; }

    public string? VersionArticleTitleSlug { get; set; }

    public string? VersionFixes { get; set; }

    public Guid ProductId { get; set; }

    public bool? CanIUpdateAutomatically { get; set; }

    public string? VersionLatestHotfix { get; set; }

    public bool IsPublished { get; set; }
}

/// <summary>
/// Neither list is created here, so both start null until assigned.
/// </summary>
public class ProductVersionsInfoDto
{
    public List<ProductVersionDto> InstalledVersions { get; set; }

    public List<ProductVersionDto> AvailableVersions { get; set; }
}

public class SqlServerInfo
{
    /// <summary>
    /// Creates HardwareInfo up front so CPU and memory values can be set on a new instance
    /// directly.
    /// </summary>
    public SqlServerInfo()
    {
        HardwareInfo = new HardwareInfo();
    }

    public string MajorVersion { get; set; }

    public string ProductLevel { get; set; }

    public string Edition { get; set; }

    public string ProductVersion { get; set; }

    public string Collation { get; set; }

    public string ServerName { get; set; }

    public string MachineName { get; set; }

    public string InstanceName { get; set; }

    public string SqlServerEngineType { get; set; }

    public HardwareInfo HardwareInfo { get; set; }

    /// <summary>
    /// Maps the MajorVersion label to a compatibility level by exact, case-sensitive match; for
    /// example "SQL2019" gives 150. Both "SQL2008" and "SQL2008 R2" give 100, and any other label,
    /// including null or "sql2019", falls to the default of 0.
    /// </summary>
    public int GetCompatibilityLevel()
    {
        switch (MajorVersion)
        {
            case "SQL2024":
                return 170;

            case "SQL2022":
                return 160;

            case "SQL2019":
                return 150;

            case "SQL2017":
                return 140;

            case "SQL2016":
                return 130;

            case "SQL2014":
                return 120;

            case "SQL2012":
                return 110;

            case "SQL2008":
            case "SQL2008 R2":
                return 100;

            case "SQL2005":
                return 90;

            default:
                return 0;
        }
    }
}

public class SystemInfo
{
    /// <summary>
    /// Creates HardwareInfo and both lists; SqlServerInfo is not created and starts null.
    /// </summary>
    public SystemInfo()
    {
        HardwareInfo = new HardwareInfo();
        SystemInfoProperties = new List<SystemInfoProperty>();
        DotNetRuntimeInfo = new List<DotNetRuntimeInfo>();
    }

    public string MacineName { get; set; }

    public Guid ClientId { get; set; }

    public string OSVersion { get; set; }

    public OSPlatform OSPlatform { get; set; }

    public bool? IsServer { get; set; }

    public HardwareInfo HardwareInfo { get; set; }

    public SqlServerInfo SqlServerInfo { get; set; }

    public List<DotNetRuntimeInfo> DotNetRuntimeInfo { get; set; }

    public List<SystemInfoProperty> SystemInfoProperties { get; set; }
}

public class SystemInfoProperty
{
    public string Key { get; set; }
    public string Value { get; set; }
}
