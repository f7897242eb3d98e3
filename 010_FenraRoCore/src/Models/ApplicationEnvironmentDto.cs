/*
 * Describes the running application: base path, name, runtime framework, and a version held as an
 * untyped object.
 */
namespace FenraRo.Core.Models;

public class ApplicationEnvironmentDto
{
    public string ApplicationBasePath { get; set; }

    public string ApplicationName { get; set; }

    public object ApplicationVersion { get; set; }

    public string RuntimeFramework { get; set; }
}
