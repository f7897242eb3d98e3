/*
 * Maps the EIDOSDELTIOUAPOSTOLIS table to a class with a description, an optional link to
 * TyposEidousDeltiouApothikis and four nullable flags. DeltioApothikis points at its rows through
 * a required key.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Warehouse.Core.Models.Db
{
    [Table("EIDOSDELTIOUAPOSTOLIS")]
    public class EidosDeltiouApothikis
    {
        [Key]
        [Column("EidosDeltiouApostolisID")]
        public int Id { get; set; }

        [Column("Perigrafh")]
        public string Perigrafi { get; set; }

        [Column("TyposID")]
        public int? TyposEidousDeltiouApothikisId { get; set; }
        [ForeignKey("TyposEidousDeltiouApothikisId")]
        public TyposEidousDeltiouApothikis TyposEidousDeltiouApothikis { get; set; }

        /// <summary>
        /// The flags are bool?, so each can be true, false or unset, and code testing them must
        /// decide how null counts.
        /// </summary>
        [Column("isDefaultOnTypos")]
        public bool? IsDefaultOnTypos { get; set; }

        [Column("isEnarxis")]
        public bool? IsEnarxis { get; set; }

        [Column("isEpistrofis")]
        public bool? IsEpistrofis { get; set; }

        [Column("isAnalosis")]
        public bool? IsAnalosis { get; set; }
    }
}
