/*
 * Entity for the ESA table, keyed by the string Kodikos, with the GenLog_KATable rows that refer
 * to it through KodikosESA.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("ESA")]
    public class ESA
    {
        public ESA()
        {
        }

        [Key]
        public virtual string Kodikos { get; set; }

        public virtual string Perigrafi { get; set; }
        public virtual string KodikosEnarksis { get; set; }

        /// <summary>
        /// Hashing and equality both use only Kodikos, matching the key. Two instances with the
        /// same Kodikos therefore collide and compare equal in sets and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return Kodikos.GetHashCode();
        }

        /// <summary>
        /// Any non-null obj is cast to ESA before Kodikos is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return ((ESA)obj).Kodikos == this.Kodikos;
        }

        public virtual IList<GenLog_KATable> KodikoiGenLog { get; set; } = new List<GenLog_KATable>();
    }
}
