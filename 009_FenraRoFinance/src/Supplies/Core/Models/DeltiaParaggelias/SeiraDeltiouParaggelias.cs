/*
 * Lookup row of the SeiraDeltiouParaggelias table, reached from DeltioParaggelias.Seira through
 * that entity's SeiraID column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.DeltiaParaggelias
{
    [Table("SeiraDeltiouParaggelias")]
    public class SeiraDeltiouParaggelias
    {
        [Key]
        [Column("SeiraID")]
        public int Id { get; set; }

        public string? Seira { get; set; }
    }
}
