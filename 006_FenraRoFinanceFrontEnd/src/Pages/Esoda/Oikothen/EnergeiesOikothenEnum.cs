/*
 * Lists eight actions with explicit values 0 to 7. The default value is
 * TyposKataxorisisMixanografimeno, and the numbering runs without gaps.
 */
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen
{
    public enum EnergeiesOikothenEnum
    {
        TyposKataxorisisMixanografimeno = 0,
        TyposKataxorisisXeirografo = 1,
        EkdosiApodeixis = 2,
        ProsthikiKratiseon = 3,
        ProshtikiXreoseonApoMiVevaiomenoKatalogo = 4,
        AkyrosiApli = 5,
        AkyrosiMeAkyrotiko = 6,
        Diagrafi = 7
    }
}
