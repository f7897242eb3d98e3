/*
 * Charge kinds with Greek display names. Parastatiko is 4 here but 8 in
 * EidosXreosisApodeiksisEnum, so a numeric cast between the two enums changes the meaning.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.Grammatia;

public enum EidosXreosisTameiouEsodon
{
    [Display(Name = "Κατάλογος")]
    Katalogos = 1,

    [Display(Name = "Οίκοθεν")]
    Oikothen = 2,

    [Display(Name = "Κράτηση")]
    Dosi = 3,

    [Display(Name = "Παραστατικό")]
    Parastatiko = 4
}
