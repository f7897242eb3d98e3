/*
 * Maps table EidosDapanis. Id reads column EidosDapanisID and is the primary key; the other
 * properties map to columns of the same name by convention.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("EidosDapanis")]
    public class EidosDapanis
    {
        [Column("EidosDapanisID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public Nullable<int> KatigoriaID { get; set; }

        public string Kodikos { get; set; }

        public string Perigrafi { get; set; }

        public string Nomothesia { get; set; }

        public Nullable<bool> isVisible { get; set; }

        public string Paratiriseis { get; set; }
        
        /// <summary>
        /// EtosID is non-nullable, so every row carries a value, and that value is 0 if it is never
        /// set.
        /// </summary>
        public int EtosID { get; set; }

        /// <summary>
        /// This is a plain nullable int with no ForeignKey attribute, so no navigation is wired
        /// here.
        /// </summary>
        public Nullable<int> ProhgEtosEidosDapanisID { get; set; }

        public Nullable<bool> UserDefined { get; set; }
        
    }
}
