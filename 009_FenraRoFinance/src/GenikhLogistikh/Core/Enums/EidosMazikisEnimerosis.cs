namespace FenraRo.Finance.GenikhLogistikh.Core.Enums;

/// <summary>
/// Ενέργειες μαζικής ενημέρωσης
/// </summary>
public enum EidosMazikisEnimerosis
{
    /// <summary>
    /// Δημιουργία εγγραφών
    /// </summary>
    Dimiourgia = 1,

    /// <summary>
    /// Διαγραφή εγγραφών
    /// </summary>
    Diagrafi = 2
}
