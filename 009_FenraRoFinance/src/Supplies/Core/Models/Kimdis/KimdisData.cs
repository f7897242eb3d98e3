/*
 * Maps a key/value row to the DataKey and DataValue columns, keyed by DataKey.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Kimdis
{
    public class KimdisData
    {
        /// <summary>
        /// Key is the primary key, so each DataKey value can appear only once.
        /// </summary>
        [Column("DataKey")]
        [System.ComponentModel.DataAnnotations.Key]
        public string Key { get; set; }
        [Column("DataValue")]
        public string Value { get; set; }
    }
}
