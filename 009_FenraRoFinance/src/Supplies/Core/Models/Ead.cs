/*
 * Entity mapping for the EAD table. Each row has a number within an optional series, decision
 * data, Diavgeia and KIMDIS references, a state from KatastasiEadEnum and a year.
 * AnatrepeiApoEadId is a self-reference to another Ead. EadDetails holds the detail lines whose
 * EadId points back here.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Enums;

namespace FenraRo.Finance.Supplies.Core.Models
{
    [Table("EAD")]
    public class Ead
    {

        [Key]
        [Column("EADID")]
        public int Id { get; set; }

        [Column("SeiraID")]
        public int? SeiraId { get; set; }

        public int AA { get; set; }

        [Column("ApofashArithmos")]
        public string? ArithmosApofasis { get; set; }
        [Column("HmeromhniaEkdosis")]
        public DateTime HmerominiaEkdosis { get; set; }

        [Column("DiavgeiaADA")]
        public string? DiavgeiaAda { get; set; }

        [Column("ADAM")]
        public string? KimdisAdam { get; set; }

        /// <summary>
        /// The enum value is stored in KatastasiID and also serves as the foreign key to
        /// KatastasiEad, whose key is the same enum type.
        /// </summary>
        [Column("KatastasiID")]
        public KatastasiEadEnum KatastasiId { get; set; }

        [Column("EtosXrisis")]
        public int EtosId { get; set; }

        /// <summary>
        /// Nullable self-reference, so an Ead need not point to another Ead.
        /// </summary>
        [Column("AnatrepeiApoEADID")]
        public int? AnatrepeiApoEadId { get; set; }

        [ForeignKey(nameof(AnatrepeiApoEadId))]
        public Ead? AnatrepeiApoEad { get; set; }

        [ForeignKey(nameof(SeiraId))]
        public SeiraEad? Seira { get; set; }

        [ForeignKey(nameof(KatastasiId))]
        public KatastasiEad? Katastasi { get; set; }

        [ForeignKey(nameof(EtosId))]
        // The year of this Ead
        public EtosSynergasia? Etos { get; set; }

        // One Ead can have one or more EadDetails
        public ICollection<EadDetails>? EadDetails { get; set; }

    }
}
