/*
 * Field types for metadata. Each value carries the same Greek label in both its Display and
 * Description attributes, so a lookup through either attribute returns the same text. Every value
 * is assigned explicitly, so the number stored or sent for a type depends only on that assignment,
 * not on its position in the list.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Core.Models.Enums
{
    public enum MetaTypeEnum 
    {
        [Display(Name = "('Αγνωστο)")]
        [Description("('Αγνωστο)")]
        Undefined = 0, // Άγνωστο
        [Display(Name = "Κείμενο")]
        [Description("Κείμενο")]
        String = 1, // Κείμενο
        [Display(Name = "Λίστα μίας επιλογής")]
        [Description("Λίστα μίας επιλογής")]
        Select = 2, // Λίστα
        [Display(Name = "Λίστα πολλαπλών επιλογής")]
        [Description("Λίστα πολλαπλών επιλογής")]
        MultiSelect = 3, // Λίστα Πολλαπλών επιλογής
        [Display(Name = "Αριθμός")]
        [Description("Αριθμός")]
        Number = 4, // Αριθμός
        [Display(Name = "Δυναμικό Πεδίο(Βάση)")]
        [Description("Δυναμικό Πεδίο(Βάση)")]
        Dynamic = 7,
        [Display(Name = "Κείμενο Πολλαπλές γραμμές")]
        [Description("Κείμενο Πολλαπλές γραμμές")]
        StringMultiLine = 8,
        [Display(Name = "Checkbox")]
        [Description("Checkbox")]
        Checkbox = 9,
        [Display(Name = "AuthProviderTypes")]
        [Description("AuthProviderTypes")]
        AuthProviderTypes = 10, // AuthProviderTypes

        /// <summary>
        /// Date and DateTime (5 and 6) are declared after AuthProviderTypes (10). Declaration order
        /// is not numeric order, and Enum.GetValues returns members sorted by value, so 5 and 6
        /// still come before 7.
        /// </summary>
        [Display(Name = "Ημερομηνία")]
        [Description("Ημερομηνία")]
        Date = 5, // Ημερομηνία
        [Display(Name = "Ημερομηνία και Ώρα")]
        [Description("Ημερομηνία και Ώρα")]
        DateTime = 6, // Ημερομηνία και Ώρα

        [Display(Name = "Ώρα")] [Description("Ώρα")]
        Time = 11, //Ώρα
        [Display(Name = "Έτος")] [Description("Έτος")]
        Year = 12, // Έτος
        [Display(Name = "Μήνας")] [Description("Μήνας")]
        Month = 13, // Μήνας
        [Display(Name = "Μήνας-Έτος")] [Description("Μήνας-Έτος")]
        MonthYear = 14
    }
    
}
