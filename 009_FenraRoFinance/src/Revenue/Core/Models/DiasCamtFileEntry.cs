/*
 * Maps a row of DiasCamtFileEntries that holds identifiers and status codes, with an optional link
 * to a DiasCamtFile.
 */
using FenraRo.Finance.Revenue.Core.Models.Dias;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("DiasCamtFileEntries")]
public class DiasCamtFileEntry
{
    [Column("ID")]
    [Key]
    public int Id { get; set; }

    public string? InstrId { get; set; }

    /// <summary>
    /// FileId is nullable, so the File relationship is optional and File is null for an entry that
    /// has no FileId.
    /// </summary>
    public int? FileId { get; set; }

    public string? TransactionCode { get; set; }

    public string? RejectedMandateTxId { get; set; }

    public string? RejectedMandateFilename { get; set; }

    public int? RejectedMandateFileId { get; set; }

    public string? DiasSchema { get; set; }

    public string? TxId { get; set; }

    public string? StsId { get; set; }

    [ForeignKey(nameof(FileId))]
    public DiasCamtFile File { get; set; }
}
