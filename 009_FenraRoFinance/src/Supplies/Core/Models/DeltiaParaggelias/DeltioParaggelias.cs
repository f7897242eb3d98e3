/*
 * Maps a header row of the DeltioParaggelias table, keyed by ParaggeliaID, with its lines in
 * Eggrafes. Only Seira is exposed as a navigation. The other id columns, such as SimvasiID,
 * TmimaID or ProsforaID, are plain values with no declared link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.DeltiaParaggelias
{
    [Table("DeltioParaggelias")]
    public class DeltioParaggelias
    {
        [Key]
        [Column("ParaggeliaID")]
        public int Id { get; set; }

        public int EtosID { get; set; }

        public int? SimvasiID { get; set; }

        public int? TmimaID { get; set; }

        public string? ToposParadosis { get; set; }

        public DateTime? ProtinomeniHmeromhniaParadosis { get; set; }

        public string? Perigrafi { get; set; }

        public string? Sxolia { get; set; }

        public int? SynalasomenosID { get; set; }

        public DateTime? Hmerominia { get; set; }

        public int? AA { get; set; }

        public int? SeiraID { get; set; }

        public int? YpefthinosParalavisID { get; set; }

        public int? YpefthinosEntolisID { get; set; }

        public int? ProsforaID { get; set; }

        public int? AithshID { get; set; }

        /// <summary>
        /// A long rather than an int, the same type as KAID on each DeltioParaggeliasEggrafi line.
        /// </summary>
        public long? KAID { get; set; }

        [ForeignKey("SeiraID")]
        public SeiraDeltiouParaggelias? Seira { get; set; }

        /// <summary>
        /// Starts as an empty list so callers can add lines without a null check. Paired with
        /// DeltioParaggeliasEggrafi.DeltioParaggelias.
        /// </summary>
        [InverseProperty("DeltioParaggelias")]
        public IList<DeltioParaggeliasEggrafi> Eggrafes { get; set; } = new List<DeltioParaggeliasEggrafi>();

    }
}
