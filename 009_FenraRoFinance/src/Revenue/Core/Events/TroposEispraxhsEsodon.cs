/*
 * Obsolete set of three collection methods numbered 1 to 3; the attribute names the enum that
 * replaces it.
 */
using System;

namespace FenraRo.Finance.Revenue.Core.Events
{
    [Obsolete("Use FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon.TroposEispraxhsEsodonEnum instead!")]
    public enum TroposEispraxhsEsodon
    {
        Metritois = 1,
        Axiografo = 2,
        PistosiTrapLogariasmou = 3,
    }
}
