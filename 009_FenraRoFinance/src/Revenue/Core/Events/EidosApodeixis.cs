/*
 * Obsolete receipt kinds with Greek descriptions; the values 1, 2 and 4 are powers of two, but no
 * Flags attribute is applied.
 */
using System;
using System.ComponentModel;

namespace FenraRo.Finance.Revenue.Core.Events
{
    [Obsolete("Use FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon.EidosApodeixisEnum instead!")]
    public enum EidosApodeixis
    {
        [Description("Είσπραξη Καταλόγου")]
        Katalogos = 1,
        [Description("Είσπραξη Οίκοθεν")]
        Oikothen = 2,
        [Description("Είσπραξη Παραστατικού")]
        Parastatiko = 4,
    }
}
