/*
 * Maps one row of the ApodeixeisExodon table, keyed by the ApodeixhID column. Most columns are
 * nullable, and the Synalasomenos* details are held as columns on the row itself rather than read
 * through a navigation. Three optional references (Katastash, Tmima, Seira) hang off their
 * nullable id columns. Eggrafes collects the MerosMerousParastatikou rows whose ApodeixhId points
 * back to this row.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.XEP;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Apodeixeis
{
    [Table("ApodeixeisExodon")]
    public class ApodeixiExodon
    {
        [Key]
        [Column("ApodeixhID")]
        public int Id { get; set; }

        public DateTime? HmeromhniaEkdosis { get; set; }

        public int? AA { get; set; }

        public string? Aitiologia { get; set; }

        [Column("SynalasomenosID")]
        public int? SynalasomenosId { get; set; }

        public string? SynalasomenosEponymia { get; set; }

        [Column("SynalasomenosAFM")]
        public string? SynalasomenosAfm { get; set; }

        public string? SynalasomenosOnoma { get; set; }

        public string? SynalasomenosEponimo { get; set; }

        public int? EidosApodeixhsID { get; set; }

        public int? TmimaAA { get; set; }

        public int? YpiresiaAA { get; set; }

        [Column("TmimaID")]
        public int? TmimaId { get; set; }

        /// <summary>
        /// The property name differs from its column, EtosXrisisID. Because it is a non-nullable
        /// int, an unset value is saved as 0 rather than null.
        /// </summary>
        [Column("EtosXrisisID")]
        public int EtosId { get; set; }

        [Column("SeiraID")]
        public int? SeiraId { get; set; }

        [Column("SynalasomenosDOY")]
        public string? SynalasomenosDoy { get; set; }

        public string? SynalasomenosEpaggelma { get; set; }

        public string? SynalasomenosTelephone { get; set; }

        [Column("SynalasomenosFAX")]
        public string? SynalasomenosFax { get; set; }

        public string? SynalasomenosKodikos { get; set; }

        public string? SynalasomenosOdos { get; set; }

        public string? SynalasomenosPoli { get; set; }

        public string? SynalasomenosTK { get; set; }

        public string? SynalasomenosNumero { get; set; }

        public DateTime? HmeromhniaMetabolhs { get; set; }

        public int? KatastashID { get; set; }

        public decimal? Poso { get; set; }

        public string? SynalasomenosIBAN { get; set; }

        /// <summary>
        /// The key name refers to the KatastashID property above, which has the same name as the
        /// key of KatastashApodeixhs.
        /// </summary>
        [ForeignKey("KatastashID")]
        public KatastashApodeixhs? Katastash { get; set; }

        [ForeignKey("TmimaId")]
        public Tmima? Tmima { get; set; }

        [ForeignKey("SeiraId")]
        public SeiraApodeixhsExodon? Seira { get; set; }

        /// <summary>
        /// Paired with MerosMerousParastatikou.ApodeixiExodon. It is not initialized, so it is
        /// null, not empty, unless assigned or loaded.
        /// </summary>
        [InverseProperty("ApodeixiExodon")]
        public List<MerosMerousParastatikou>? Eggrafes { get; set; }
    }
}
