/*
 * Collection methods for income; each member carries the same Greek text as both its Description
 * and its Display Name, so code that reads either attribute gets the same label.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public enum TroposEispraxhsEsodonEnum
{
    [Description("Μετρητά")]
    [Display(Name = "Μετρητά")]
    Metritois = 1,

    [Description("Αξιόγραφο")]
    [Display(Name = "Αξιόγραφο")]
    Axiografo = 2,

    [Description("Πίστωση Τραπεζικού Λογαριασμού")]
    [Display(Name = "Πίστωση Τραπεζικού Λογαριασμού")]
    PistosiTrapLogariasmou = 3
}
