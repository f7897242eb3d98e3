/*
 * Receipt kinds with Greek Description labels; the values are 1, 2 and 4, so 3 names no member.
 */
using System.ComponentModel;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public enum EidosApodeixisEnum
{
    [Description("Είσπραξη Καταλόγου")]
    Katalogos = 1,

    [Description("Είσπραξη Οίκοθεν")]
    Oikothen = 2,

    [Description("Είσπραξη Παραστατικού")]
    Parastatiko = 4
}
