using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum Fylo
{
    [Description("Άρρεν")]
    Arsenikos = 1,
    [Description("Θήλυ")]
    Thileia = 2,
}
