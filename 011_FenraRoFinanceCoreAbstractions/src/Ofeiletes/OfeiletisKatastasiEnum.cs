namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;

/// <summary>
/// The state of a debtor's collection slips in their statistics (KatastasiID).
/// </summary>
public enum OfeiletisKatastasiEnum : short
{
    Pistotiko = 1,
    Ofilomeno = 2,
    Akyrotiko = 3
}
