/*
 * Report column data kinds, each with a Display label. Values are explicit and jump from 8 to 20
 * and then to 100, so a new member needs an unused number, and changing an existing number would
 * change what any persisted value means. Text is 0, the default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Core.Models
{
    public enum ReportDataType
    {
        [Display(Name = "Λεκτικό")]     Text = 0,
        [Display(Name = "Αριθμός")] Number = 1,
        [Display(Name = "Δεκαδικός")] Decimal = 2,
        [Display(Name = "Ημερομηνία-Ώρα")] DateTime = 3,
        [Display(Name = "Ημερομηνία")] Date = 4,
        [Display(Name = "Ώρα")] Time = 5,
        [Display(Name = "Εμπλουτισμένο Κείμενο")] Richtext = 6,
        [Display(Name = "Λίστα")] List = 7,
        [Display(Name = "Ναι-Όχι")] Bit = 8,
        [Display(Name = "Άλλο")]        Other = 20,
        [Display(Name = "ClassProperty")]     ClassProperty = 100,
        [Display(Name = "ListProperty")] ListProperty = 101,
        [Display(Name = "Enum")] Enum = 102
    }
}
