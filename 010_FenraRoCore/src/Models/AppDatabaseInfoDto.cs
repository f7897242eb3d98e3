/*
 * Carries the application database's name, server name, engine enum and engine description text.
 */
using FenraRo.Core.Models.Enums;

namespace FenraRo.Core.Models;

public class AppDatabaseInfoDto
{
    public string DatabaseName { get; set; }

    public string ServerName { get; set; }

    public DatabaseEngine DatabaseEngine { get; set; }

    public string DatabaseEngineDescription { get; set; }
}
