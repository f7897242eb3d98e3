/*
 * Lookup entity for KatastashXEP that maps KatastashID to Id and Perigrafh to a description
 * property of the same name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Supplies.Core.Models.XEP
{
    [Table("KatastashXEP")]
    public class KatastasiXep
    {
        [Key]
        [Column("KatastashID")] 
        public int Id { get; set; }
        [Column("Perigrafh")] 
        public string Perigrafh { get; set; }
    }
}
