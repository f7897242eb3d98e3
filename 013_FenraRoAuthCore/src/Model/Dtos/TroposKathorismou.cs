/*
 * Two-valued enum numbered 1 and 2, so the default value 0 matches neither member.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public enum TroposKathorismou
{
    Prokathorismeno = 1,
    ApoAitisi = 2,
}
