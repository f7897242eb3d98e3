/*
 * Maps an entity to table XoresOik with an integer key, a name and a two-character code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models
{
    [Table("XoresOik")]
    public class XoraAfm
    {

        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Together these require exactly two characters when validated, while a null Kodikos
        /// passes both checks.
        /// </summary>
        [MinLength(2)] 
        [MaxLength(2)] 
        public string Kodikos { get; set; }
        
        public string Onomasia { get; set; }
    
    }
}
