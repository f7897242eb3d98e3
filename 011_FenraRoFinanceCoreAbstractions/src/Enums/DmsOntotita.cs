/*
 * Entity kinds are numbered 1 to 10 explicitly, so their values stay fixed if the members are
 * reordered.
 */
namespace FenraRo.Finance.Core.Abstractions.Enums;

public enum DmsOntotita
{
    Parastatiko = 1,
    Xep = 2,
    Simvasi = 3,
    Diagonismos = 4,
    Protogenes = 5,
    AAY = 6,
    Ergo = 7,
    Prosfora = 8,
    PraxhEidopoiisis = 9,
    Ofeileths = 10
}
