using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public enum EidosXreosisApodeiksisEnum
{
    [Display(Name = "Κατάλογος")]
    Katalogos = 1,

    [Display(Name = "Οίκοθεν")]
    Oikothen = 2,

    /// <summary>
    /// The same member name has a different value and meaning in EidosXreosisTameiouEsodon.
    /// </summary>
    [Display(Name = "Δόση/Κατάλογος")]
    Dosi = 3,

    [Display(Name = "Προσαύξηση")]
    Prosafxisi = 4,

    [Display(Name = "Διακανονισμός")]
    Diakanonismos = 5,

    /// <summary>
    /// The value 6 is not used, so the numbers are not consecutive; do not renumber, because the
    /// values are stored.
    /// </summary>
    [Display(Name = "Διευκόλυνση")]
    Diefkolinsi = 7,

    [Display(Name = "Παραστατικό")]
    Parastatiko = 8,

    /// <summary>
    /// Named by the receipt screen, which counts it with the οίκοθεν charges; it follows the
    /// highest value above.
    /// </summary>
    [Display(Name = "Αποδοχή πληρωμής και τέλος")]
    ApodoxiPliromisKaiTelos = 9
}
