/*
 * Maps one row of the StoixiaOrganismou table to an entity keyed by ID, carrying descriptive text
 * fields for an OrganismosId; MaxLength attributes bound most strings, and Column attributes keep
 * the database spelling ID where the properties use Id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Core.Domain;
using MyData.Core;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("StoixiaOrganismou")]
    public class StoixiaOrganismou {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("OrganismosID")]
        public int OrganismosId { get; set; }

        [MaxLength(500)]
        public string TitlosOrganismouOnomastikh { get; set; }

        [MaxLength(100)]
        public string TitlosOrganismouGenikh { get; set; }

        [MaxLength(100)]
        public string TitlosOrganismouAitiatikh { get; set; }

        [MaxLength(100)]
        public string Dimos { get; set; }

        [MaxLength(100)]
        public string Nomos { get; set; }

        [MaxLength(100)]
        public string Periferia { get; set; }

        [Column("TiposOrganismouID")]
        public int? TiposOrganismouId { get; set; }

        [MaxLength(50)]
        public string TitlosOrganismouShort { get; set; }

        [MaxLength(15)]
        public string AFM { get; set; }

        [MaxLength(200)]
        public string Poli { get; set; }

        [MaxLength(200)]
        public string Odos { get; set; }

        [MaxLength(50)]
        public string Arithmos { get; set; }

        [MaxLength(50)]
        public string TK { get; set; }

        [MaxLength(500)]
        public string Antikeimeno { get; set; }

        /// <summary>
        /// No MaxLength is declared here, so this string gets no length limit from annotations,
        /// unlike the neighbouring text fields.
        /// </summary>
        public string ActivationData { get; set; }

        [Column("DiavgeiaOrgID")]
        public int? DiavgeiaOrgId { get; set; }

        [MaxLength(500)]
        public string DiavgeiaOrgDesc { get; set; }

        /// <summary>
        /// Unlike the other id columns this one has no Column attribute, because the property name
        /// already uses the ID spelling.
        /// </summary>
        public int? DoyID { get; set; }

        /// <summary>
        /// At 4000 characters this is the longest bound in the class; longer values fail MaxLength
        /// validation.
        /// </summary>
        [MaxLength(4000)]
        public string RsaKeys { get; set; }
    }
}
