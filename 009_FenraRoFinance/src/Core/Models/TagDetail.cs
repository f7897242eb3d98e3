/*
 * Maps one TagDetail row, tied to exactly one TagDefinition by the non-nullable foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models {
    [Table("TagDetail")]
    public class TagDetail {
        public TagDetail() {
        }

        [Column("ID")]
        [Key]
        public int Id { get; set; }

        [Column("TagDefinitionID")]
        public int TagDefinitionId { get; set; }
        /// <summary>
        /// Nullable slots of three types, int, long and string, sit side by side; the model itself
        /// does not require any of them to be set.
        /// </summary>
        public int? Int32ID { get; set; }
        public long? Int64ID { get; set; }
        public string VarChar { get; set; }
        public string Comment { get; set; }
        public DateTime? CancelDate { get; set; }

        [ForeignKey("TagDefinitionId")]
        public TagDefinition TagDefinition { get; set; }
    }
}
