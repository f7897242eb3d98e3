/*
 * Two enums numbered from 1, so a zero default matches neither.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public enum TyposEnimerosisKartelasErgazomenou
{

    ApoErgani = 1,

    ApoGovHub = 2,
    AlloiPara = 3,
    Beltiotopoiisi = 4
}
/// <summary>
/// Values 1 to 6 are explicit, keeping stored integers stable.
/// </summary>
public enum TyposPlasmatikouXronou
{

    Varea = 1,

    Spoudes = 2,

    PagwmaKlimakion = 3,

    EidikiThesi = 4,

    MiProsmetrithisesAdeies = 5,

    IpsiliVathmologiaSeDuoXronies = 6
}
