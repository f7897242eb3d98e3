/*
 * Entity for one yearly amount under a ProegkrisiDapani, optionally tied to a request id and to an
 * EadDetails line.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    public class ProegkrisiEggrafi
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }
        public int Etos { get; set; }
        public decimal Poso { get; set; }
        public int ProegkrisiDapaniID { get; set; }
        /// <summary>
        /// Plain id with no navigation property in this class.
        /// </summary>
        public int? AithshID { get; set; }
        /// <summary>
        /// Nullable foreign key; when it is null, the EadDetails navigation has nothing to load.
        /// </summary>
        public int? EadDetailId { get; set; }

        [ForeignKey(nameof(EadDetailId))]
        public EadDetails EadDetails { get; set; }

        [ForeignKey(nameof(ProegkrisiDapaniID))]
        public ProegkrisiDapani ProegkrisiDapani { get; set; }
    }
}
