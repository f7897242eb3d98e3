/*
 * Maps the Diagonismos table, keyed by DiagonismosID, as the parent of four child sets:
 * Dikaiologitika, Dimosiefseis, Eggrafes and ProiontaRules. Each set is paired through
 * InverseProperty with a Diagonismos navigation on the child. Most columns are nullable, and
 * several C# names differ from their columns, so the Column attributes must be kept when renaming.
 * Ids such as EidosDiagonismouId, TroposAksiologisisId, TroposAnadeixisId, TmimaId and ErgoId are
 * plain values with no declared navigation. A group of Protogenes* columns sits alongside the
 * HasProtogenes flag.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("Diagonismos")]
    public class Diagonismos
    {
        [Key]
        [Column("DiagonismosID")]
        public int Id { get; set; }

        [Column("EidosDiagonismouID")]
        public int? EidosDiagonismouId { get; set; }

        public DateTime? HmerominiaDiagonismou { get; set; }

        public DateTime? HmerominiaLixisProsforon { get; set; }
        public string? Perigrafi { get; set; }

        public string? Sxolia { get; set; }

        [Column("EtosID")]
        public int EtosEnarxisId { get; set; }

        [Column("TroposAksiologisisID")]
        public int? TroposAksiologisisId { get; set; }

        public string? Topos { get; set; }

        public string? Ora { get; set; }

        public DateTime? HmerominiaKataxorisis { get; set; }

        public string? ArithmosProtokollou { get; set; }

        [Column("AA")]
        public int? AA { get; set; }

        public decimal? Poso { get; set; }

        public string? Nomologia { get; set; }

        [Column("ErgoID")]
        public int? ErgoId { get; set; }

        /// <summary>
        /// Several column names here start in lower case (isEnergo, hasProtogenes, isYpiresia,
        /// isPromitheia, isErgo). The Column attributes keep that casing while the properties use
        /// Pascal case.
        /// </summary>
        [Column("isEnergo")]
        public bool? IsEnergo { get; set; }

        /// <summary>
        /// Held as a nullable Guid, unlike the int ids elsewhere in this entity.
        /// </summary>
        [Column("DiavgeiaID")]
        public Guid? DiavgeiaId { get; set; }

        public int? DiavgeiaStatus { get; set; }

        [Column("DiavgeiaADA")]
        public string DiavgeiaAda { get; set; }

        public string DiavgeiaStatusMsg { get; set; }

        public DateTime? DiavgeiaDate { get; set; }

        [Column("EpitropiID")]
        public int? EpitropiId { get; set; }

        /// <summary>
        /// Non-nullable with a false initializer, so new instances start as false. The Protogenes*
        /// fields below are nullable and are not tied to it in this type.
        /// </summary>
        [Column("hasProtogenes")]
        public bool HasProtogenes { get; set; } = false;

        public DateTime? ProtogenesHmerominiaMetavolis { get; set; }

        [Column("ProtogenesYpalilosID")]
        public int? ProtogenesYpalilosId { get; set; }

        public int? ProtogenesAA { get; set; }

        public DateTime? ProtogenesHmerominia { get; set; }

        public DateTime? ProtogenesHmerominiaPromitheias { get; set; }

        public string? ProtogenesAAProtokollou { get; set; }

        public string? ProtogenesADA { get; set; }

        public string? ProtogenesADAEgkrisis { get; set; }

        [Column("isYpiresia")]
        public bool? IsYpiresia { get; set; }

        [Column("isPromitheia")]
        public bool? IsPromitheia { get; set; }

        [Column("isErgo")]
        public bool? IsErgo { get; set; }

        [Column("TmimaID")]
        public int? TmimaId { get; set; }

        [Column("TroposAnadeixisID")]
        public int? TroposAnadeixisId { get; set; }

        public DateTime? HmerominiaProtokolou { get; set; }

        public DateTime? HmerominiLixisParalavisTeyxon { get; set; }

        public decimal? PosoProairesis { get; set; }

        public decimal? PosostoErgolavikoOfelos { get; set; }

        public decimal? PosostoAprovlepta { get; set; }

        public int? ProviderType { get; set; }

        public decimal? PosostoEggyitikisSymmetoxis { get; set; }

        public decimal? PosostoEggyitikisKalhsEktelesis { get; set; }

        public decimal? PosoEggyitikisSymmetoxis { get; set; }

        public decimal? PosoEggyitikisKalhsEktelesis { get; set; }

        public string PerigrafiPhysikouAntikeimenou { get; set; }

        public decimal? PosoProkatabolis { get; set; }

        public decimal? PosoRitrasProsthetisKatavolis { get; set; }

        public string? KeimenoRitrasProsthetisKatavolis { get; set; }

        public string? ErgaPtyxioTaxiMEEP { get; set; }

        public string? ProtogenesIdiotitaYpografon { get; set; }

        /// <summary>
        /// Not initialized, so this list and Dimosiefseis stay null until assigned or loaded,
        /// whereas Eggrafes and ProiontaRules start as empty lists.
        /// </summary>
        [InverseProperty("Diagonismos")]
        public List<DiagonismosDikaiologitiko> Dikaiologitika { get; set; }

        [InverseProperty("Diagonismos")]
        public List<Dimosiefsi> Dimosiefseis { get; set; }

        [InverseProperty("Diagonismos")]
        public IList<DiagonismosEggrafi> Eggrafes { get; set; } = new List<DiagonismosEggrafi>();

        [InverseProperty("Diagonismos")]
        public IList<DiagonismosProiontaRule> ProiontaRules { get; set; } = new List<DiagonismosProiontaRule>();

        /// <summary>
        /// No ForeignKey or InverseProperty attribute is given, so how it links to this row is left
        /// to the data context's configuration.
        /// </summary>
        public ProtogenesAitimaFile AitimaFile { get; set; }

    }
}
