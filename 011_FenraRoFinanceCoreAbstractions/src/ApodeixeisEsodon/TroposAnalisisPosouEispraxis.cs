/*
 * Three modes numbered 1 to 3, so default(TroposAnalisisPosouEispraxis) is 0 and matches no
 * member.
 */
namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public enum TroposAnalisisPosouEispraxis
{
    SinolikoPoso = 1,
    KatharoPoso = 2,
    Prosafxisi = 3
}
