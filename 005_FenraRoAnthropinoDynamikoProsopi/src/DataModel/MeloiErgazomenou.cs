/*
 * Family situation of an employee, with one value for each combination of child, spouse and
 * disability, plus other.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// These are not flags: each pairing has its own number. For example, a child with disability
    /// and a spouse is 6, not 2 combined with 3; values 1 to 8 cover the child and spouse cases,
    /// and 9 is other.
    /// </summary>
    public enum MeloiErgazomenou
    {
        [Description("Έχει τέκνο")]
        ExeiTekno = 1,
        [Description("Έχει τέκνο με αναπηρία")]
        ExeiTeknoMeAnapiria = 2,
        [Description("Έχει σύζυγο")]
        Exeisizigo = 3,
        [Description("Έχει σύζυγο με αναπηρία")]
        ExeisizigoMeAnapiria = 4,
        [Description("Έχει τέκνο και σύζυγο")]
        ExeiTeknoKaiSizigo = 5,
        [Description("Έχει τέκνο (με αναπηρία) και σύζυγο")]
        ExeiTeknoMeAnapiriaKaiSizigo = 6,
        [Description("Έχει τέκνο και σύζυγο (με αναπηρία)")]
        ExeiTeknoKaiSizigoMeAnapiria = 7,
        [Description("Έχει τέκνο (με αναπηρία) και σύζυγο (με αναπηρία)")]
        ExeiTeknoMeAnapiriaKaiSizigoMeAnapiria = 8,
        [Description("Έχει άλλο")]
        ExeiAllo = 9
    }
}
