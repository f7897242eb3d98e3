/*
 * Holds the full definition of a DinamikiProvoli: the list fields it inherits, its filter
 * parameters, and one SQL script each for SQL Server, PostgreSQL and MariaDB.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class DinamikiProvoliDetailDto : DinamikiProvoliListDto
    {
        public List<DinamikiProvoliFilterDto> Parameters { get; set; } = new List<DinamikiProvoliFilterDto>();

        public string SqlScriptForSqlServer { get; set; }

        public string SqlScriptForPostgres { get; set; }

        public string SqlScriptForMariaDb { get; set; }

        [MaxLength(500)]
        public string ResultType { get; set; }
    }
}
