/*
 * Two choices: StoPoso is 1, and StinKrathsh follows implicitly as 2.
 */
namespace FenraRo.Finance.Core.Abstractions.Krathseis;

public enum KrathshOikothenPanoStoPosoEnum
{
    StoPoso = 1,

    StinKrathsh
}
