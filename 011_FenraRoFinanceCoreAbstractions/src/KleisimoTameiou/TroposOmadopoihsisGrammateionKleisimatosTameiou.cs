/*
 * Four grouping modes numbered 1 to 4: XorisOmadopiisi, by Ekdotis, by TrapezikosLogariasmos, or
 * by both.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using System.ComponentModel.DataAnnotations;
using FenraRo.Finance.Core.Abstractions.Enums;

namespace FenraRo.Finance.Core.Abstractions.KleisimoTameiou;

public enum TroposOmadopoihsisGrammateionKleisimatosTameiou
{
    XorisOmadopiisi = 1,
    Ekdotis = 2,
    TrapezikosLogariasmos = 3,
    EkdotisKaiTrapezikosLogariasmos = 4    
}
