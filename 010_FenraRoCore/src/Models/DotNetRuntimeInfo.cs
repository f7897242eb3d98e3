/*
 * Names one .NET runtime with its version and install path.
 */
namespace FenraRo.Core.Models;

public class DotNetRuntimeInfo
{
    public string Name { get; set; }
    public string Version { get; set; }
    public string InstallPath { get; set; }
}
