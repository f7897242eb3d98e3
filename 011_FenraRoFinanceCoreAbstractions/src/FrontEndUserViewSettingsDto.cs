/*
 * Stores a view's settings as raw JSON text, tagged by ViewId and setting type, with Id as the
 * key.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

public class FrontEndUserViewSettingsDto
{
    [Key]
    public int Id { get; set; }

    public string ViewId { get; set; }

    public FrontEndViewSettingType ViewSettingType { get; set; }

    public string SettingsJson { get; set; }

}
