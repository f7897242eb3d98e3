/*
 * Entity for ApplicationSettings keyed by SettingName, holding a sql_variant SettingValue plus a
 * separate BlobValue string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("ApplicationSettings")]
public class ApplicationSetting
{
    [Key]
    public string SettingName { set; get; }

    [Column("SettingValue", TypeName = "sql_variant")]
    public Object SettingValue { set; get; }

    public string BlobValue { set; get; }
}
