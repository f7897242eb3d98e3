using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

/// <summary>
/// Gender of a person; Ypsilotiko stands where it is not known and lets names be declined by their ending.
/// </summary>
public enum Fylo
{
    [Description("Άρρεν")]
    Arsen = 1,
    [Description("Θήλυ")]
    Thily = 2,
    Ypsilotiko = 3,
}
