/*
 * Groups application environment, system, hosting environment and database details; none are
 * created here, so all start null.
 */
namespace FenraRo.Core.Models;

public class TaldevelHostingInfo
{
    public ApplicationEnvironmentDto ApplicationEnvironment { get; set; }

    public TaldevelSystemInfoDto TaldevelSystemInfo { get; set; }

    public HostingEnvironmentDto HostingEnvironment { get; set; }

    public AppDatabaseInfoDto AppDatabaseInfo { get; set; }
}
