/*
 * Holds per-user option values for Grammatio as nullable integer ids on a SynOptions subclass;
 * five of the six properties carry UserOptValue with the same CacheTag, while EkdotisID is
 * NotMapped and has no such attribute.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models.Options {
    public class GrammatioOptions : SynOptions {
        [UserOptValue(CacheTag = "Grammatio")]
        public int? SeiraID { get; set; }

        [NotMapped]
        public int? EkdotisID { get; set; }

        [UserOptValue(CacheTag = "Grammatio")]
        public int? EispraksiApoID { get; set; }

        [UserOptValue(CacheTag = "Grammatio")]
        public int? TroposEispraksisID { get; set; }

        [UserOptValue(CacheTag = "Grammatio")]
        public int? SeiraAkyrotikouID { get; set; }

        [UserOptValue(CacheTag = "Grammatio")]
        public int? TrapezikosLogariasmosID { get; set; }
    }
}
