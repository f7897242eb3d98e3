/*
 * Maps the DiasCamtFile table: one downloaded file's names, raw bytes, extension and tag, plus
 * optional counters, creation date and total. Its Entries collection is the other end of the File
 * navigation on DiasCamtFileEntry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;

namespace FenraRo.Finance.Revenue.Core.Models.Dias
{
    [Table("DiasCamtFile")]
    public class DiasCamtFile
    {
        [Column("ID")]
        [Key]
        public int Id { get; set; }
        public DateTime DownloadedOn { get; set; }

        public string EncryptedFilename { get; set; }
        public string Filename { get; set; }
        public byte[] FileData { get; set; }
        public string Extension { get; set; }
        public string ServiceTag { get; set; }
        public int? IncrNr { get; set; }
        public DateTime? FileCreatedOn { get; set; }
        public int? EntriesCount { get; set; }
        public decimal? SynolikoPoso { get; set; }


        /// <summary>
        /// NotMapped, so ResponsePending, PendingPoso and CompletedEntriesCount are neither read
        /// from nor written to the table, and stay null after loading until code assigns them.
        /// </summary>
        [NotMapped]
        public bool? ResponsePending { get; set; }

        [NotMapped]
        public decimal? PendingPoso { get; set; }

        [NotMapped]
        public int? CompletedEntriesCount { get; set; }


        /// <summary>
        /// Starts as an empty list, so a fresh instance can take entries without a null check.
        /// </summary>
        [InverseProperty("File")]
        public IList<DiasCamtFileEntry> Entries { get; set; } = new List<DiasCamtFileEntry>();
    }
}
