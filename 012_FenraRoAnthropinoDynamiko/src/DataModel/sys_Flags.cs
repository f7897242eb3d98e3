/*
 * Declares four flag enums whose members carry Greek Description attributes for display text; each
 * value is a distinct bit, so members combine with bitwise OR.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel;

/// <summary>
/// Combining OriaAdeion and Argies gives 1 | 16 = 17, and ToString on that value lists both names.
/// </summary>
[Flags]
public enum PeriferiakoEntity
{
    None = 0,
    [Description("στα Όρια Αδειών")]
    OriaAdeion = 1,
    [Description("στις Ετικέτες")]
    Etiketes = 2,
    [Description("στην Εκπαίδευση")]
    Ekpaideusi = 4,
    [Description("στα Είδη Εγγράφων")]
    EidiEggrafon = 8,
    [Description("στις Αργίες")]
    Argies = 16,
    [Description("στα Είδη Σύμβασης")]
    EidiSymvasis = 32
}

[Flags]
public enum MazikesEnergeiesEntity
{
    None = 0,
    /// <summary>
    /// Bits here start at 2, so the value 1 has no name in this enum.
    /// </summary>
    [Description("στις Μαζικές Ενέργειες Προσωπικού")]
    MazikesEnergies = 2,
    [Description("στις Μαζικές Ενέργειες Εγγράφων")]
    MazikesEnergeiesEggrafon = 4,
    [Description("στις Μαζικές Ενέργειες Μισθοδοσίας")]
    MazikesEnergeiesMisthodosias = 8,
}

[Flags]
public enum ProsvasiPeriferiakonEntity
{
    None = 0,
    [Description("Περιφερειακά Προσωπικού")]
    PerifereiakaProsopikou = 2,
    [Description("Περιφερειακά Μισθοδοσίας")]
    PerifereiakaMisthodosias=4,
}

[Flags]
public enum ExtraSimioProvolis
{
    /// <summary>
    /// No member is zero here, so the default value 0 has no name.
    /// </summary>
    [Description("Υπολογισμός Μισθοδοσίας")]
    YpologismosMisthodosias = 1,
}
