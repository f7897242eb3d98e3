/*
 * Two choices: Prosthetiki is 1, and Afairetiki follows implicitly as 2.
 */
namespace FenraRo.Finance.Core.Abstractions.Krathseis;

public enum KrathshOikothenProsthetikiEnum
{
    Prosthetiki = 1,

    Afairetiki
}
