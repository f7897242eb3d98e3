/*
 * APD declaration enums: which insured persons a declaration covers, its period, and its type.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public enum ApdAforaAsfalismenous
    {
        [Description("Όλους")]
        Olous = 1,
        [Description("Μόνο Παλιούς Ασφαλισμένους")]
        MonoPalaious = 2,
        [Description("Μόνο Νέους Ασφαλισμένους")]
        MonoNeous = 3
    }

    /// <summary>
    /// Period values match the number of months, 1 for monthly and 3 for quarterly.
    /// </summary>
    public enum ApdPeriodosDilosis
    {
        [Description("Μηνιαία")]
        Miniaia = 1,
        [Description("Τρίμηνη")]
        Trimini = 3,
    }

    /// <summary>
    /// Declaration types skip 2: regular is 1, resubmission 3, online supplementary 4.
    /// </summary>
    public enum ApdTyposDilosis
    {
        [Description("Κανονική Α.Π.Δ.")]
        KanonikiAPD = 1,
        [Description("Επανυποβολή Α.Π.Δ.")]
        EpanypovoliAPD = 3,
        [Description("Συμπληρωματική Α.Π.Δ μέσω διαδικτύου")]
        SympliromatikiAPDMesoDiadiktyou = 4,
    }
}
