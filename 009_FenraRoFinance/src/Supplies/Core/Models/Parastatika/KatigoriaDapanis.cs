/*
 * Maps table KatigoriaDapanis with primary key column KatigoriaID, the same name EidosDapanis uses
 * for a nullable int.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("KatigoriaDapanis")]
    public class KatigoriaDapanis
    {
        [Column("KatigoriaID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public string Kodikos { get; set; }

        public string Perigrafi { get; set; }

        public int EtosID { get; set; }

        /// <summary>
        /// This is a nullable int with no ForeignKey attribute, so no navigation is wired for it.
        /// </summary>
        public Nullable<int> ProhgEtosKatigoriaID { get; set; }

        public Nullable<bool> UserDefined { get; set; }
    }
}
