/*
 * Obsolete kinds of receipt charge, with Greek descriptions for display. The value 6 is not used,
 * and several members share one description, so a description does not identify a single member.
 */
using System;
using System.ComponentModel;

namespace FenraRo.Finance.Revenue.Core.Events
{
    [Obsolete("Use FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon.EidosXreosisApodeiksisEnum instead!")]
    public enum EidosXreosisApodeiksis
    {
        [Description("Κατάλογος")]
        Katalogos = 1,
        [Description("Οίκοθεν")]
        Oikothen = 2,
        [Description("Κατάλογος")]
        Dosi = 3,
        [Description("Οίκοθεν")]
        Kratisi = 4,
        [Description("Κατάλογος")]
        Diakanonismos = 5,
        [Description("Κατάλογος")]
        Diefkolinsi = 7,
        [Description("Παραστατικό εσόδων")]
        ParastatikoEsodon = 8
    }
}
