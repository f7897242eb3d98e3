using FenraRo.Finance.Supplies.Core.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    /// <summary>
    /// The state of EAD. What is it? Active? Not active? Etc...
    /// </summary>
    [Table("KatastashEAD")]
    public class KatastasiEad
    {
        /// <summary>
        /// The key column is named SeiraID even though it holds a state, and it is typed as
        /// KatastasiEadEnum.
        /// </summary>
        [Key]
        [Column("SeiraID")]
        public KatastasiEadEnum Id { get; set; }

        [Column("KatastastiPerigrafh")]
        public string Perigrafi { get; set; }

    }
}
