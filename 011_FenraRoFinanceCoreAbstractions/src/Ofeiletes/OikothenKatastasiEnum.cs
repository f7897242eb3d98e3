namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;

/// <summary>
/// The state of a debtor's οίκοθεν charges in their statistics (KatastasiID).
/// </summary>
public enum OikothenKatastasiEnum : short
{
    EgkyroOikothen = 1,
    MeAgnosto = 2,
    AkyrotikoOikothen = 3
}
