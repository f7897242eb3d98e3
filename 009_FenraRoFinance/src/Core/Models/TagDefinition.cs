/*
 * Maps a TagDefinition row that groups TagDetail rows; the constructor starts TagDetails as an
 * empty list so a new definition can receive details without a null check.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models {
    [Table("TagDefinition")]
    public class TagDefinition {
        public TagDefinition() {
            TagDetails = new List<TagDetail>();
        }

        [Column("ID")]
        [Key]
        public int Id { get; set; }
        public string Description { get; set; }
        public string ObjectName { get; set; }
        public string Name { get; set; }

        public IList<TagDetail> TagDetails { get; set; }
    }
}
