/*
 * Defines two entities. GenLog_EidosSenariouXrisisKodikon is a scenario type, and each
 * GenLog_SenariaXrisisKodikon row belongs to one type through EidosSenariouId. Each row assigns,
 * by AA and EidosEggrafisID, a GenLog_KATable code for a given EtosId.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_EidosSenariouXrisisKodikon")]
    public class GenLog_EidosSenariouXrisisKodikon
    {
        public GenLog_EidosSenariouXrisisKodikon()
        {
        }

        [Key] [Column("ID")] public int ID { get; set; }

        public string Perigrafi { get; set; }

        /// <summary>
        /// Starts empty and holds the rows whose EidosSenariou points at this type.
        /// </summary>
        public IList<GenLog_SenariaXrisisKodikon> Eggrafes { get; set; } = new List<GenLog_SenariaXrisisKodikon>();
    }


    [Table("GenLog_SenariaXrisisKodikon")]
    public class GenLog_SenariaXrisisKodikon
    {
        public GenLog_SenariaXrisisKodikon()
        {
        }

        [Key] [Column("ID")] public int ID { get; set; }
        [Column("EidosSenariouID")] public int EidosSenariouId { get; set; }
        [Column("EtosID")] public int EtosId { get; set; }
        public int AA { get; set; }
        public int EidosEggrafisID { get; set; }
        /// <summary>
        /// Nullable, so a row may carry no code, and KodikosGenLog is then null.
        /// </summary>
        [Column("GenLogID")] public long? GenLogId { get; set; }
        [ForeignKey("GenLogId")] public GenLog_KATable KodikosGenLog { get; set; }

        [ForeignKey("EidosSenariouId")] public GenLog_EidosSenariouXrisisKodikon EidosSenariou { get; set; }
    }
}
