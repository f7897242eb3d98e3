/*
 * Maps one row of the Apofaseis table, using data annotations for the table and column names, and
 * ties it to its child AnamorfosiKa rows and to the EtosSynergasia chosen by EtosId.
 */
using FenraRo.Finance.Core.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Proypologismos.Core.Models.Db
{
    [Table("Apofaseis")]
    public class Anamorfosi
    {
        [Column("ID")]
        [Key]
        public int Id { get; set; }
        public int EtosId { get; set; }
        [Column("ApofasiDate")]
        public DateTime Imerominia { get; set; }
        public int? ArithmosApofasis { get; set; }
        /// <summary>
        /// Stored in the Katastasi column as a boolean, so the property name and the column name
        /// differ.
        /// </summary>
        [Column("Katastasi")]
        public bool IsOristikopoiimeni { get; set; }
        public int? AA { get; set; }
        public string Sxolia { get; set; }

        public List<AnamorfosiKa> KaAnamorfosis { get; set; }
        [ForeignKey("EtosId")]
        public EtosSynergasia Etos { get; set; }
    }
}
