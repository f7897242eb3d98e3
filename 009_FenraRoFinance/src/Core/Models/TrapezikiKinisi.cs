/*
 * Maps the header of a movement in KiniseisTrapezikonLogariasmon, with its entry lines in
 * Eggrafes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("KiniseisTrapezikonLogariasmon")]
    public class TrapezikiKinisi {
        [Column("ID")]
        [Key]
        public int Id { get; set; }
        public int AA { get; set; }
        public DateTime HmerominiaKinisis { get; set; }
        public string Sxolia { get; set; }
        public int EtosID { get; set; }
        public int? YpalilosID { get; set; }
        /// <summary>
        /// InverseProperty pairs this list with TrapezikiKinisiEggrafi.Kinisi so EF builds one
        /// relationship; without an initializer the list is null on a new instance until it is
        /// assigned or loaded.
        /// </summary>
        [InverseProperty("Kinisi")]
        public List<TrapezikiKinisiEggrafi> Eggrafes { get; set; }
    }
}
