/*
 * Engines are numbered from 1, so default(DatabaseEngine) matches no member.
 */
namespace FenraRo.Core.Models.Enums
{
    public enum DatabaseEngine
    {
        SqlServer = 1,
        MySql = 2,
        PostgreSql = 3,
        MariaDb = 4,
        SQLite = 5,

    }
}
