/*
 * Plain holder of a trigger name, its table name and an audit flag, with no mapping attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models {
    public class TriggerInfo {
        public string TriggerName { get; set; }
        public string TableName { get; set; }
        public bool IsAudit { get; set; }
    }
}
