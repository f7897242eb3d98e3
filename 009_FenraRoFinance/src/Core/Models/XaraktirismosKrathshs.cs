/*
 * Maps a simple entity with an integer key and a description string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models
{
    public class XaraktirismosKrathshs
    {
        /// <summary>
        /// The column name is spelled XarakthrismosID, not the class's spelling.
        /// </summary>
        [Column("XarakthrismosID")]
        [Key]
        public int Id { get; set; }
        
        public string Perigrafh { get; set; }
        
    }
}
