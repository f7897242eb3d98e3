/*
 * Lookup entity for GenLog_EidosArthrou with an int Id, a Perigrafi, and an isXeirografo flag that
 * may be left null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_EidosArthrou")]
    public class GenLog_EidosArthrou
    {
        public GenLog_EidosArthrou()
        {
        }


        [Key] [Column("ID")] public virtual int Id { get; set; }
        public virtual string Perigrafi { get; set; }
        public virtual bool? isXeirografo { get; set; }
    }
}
