/*
 * Lists eight actions numbered 0 through 7. AkirosiApli, at 0, is the enum's default value.
 */
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis
{
    public enum EnergeiesApodeixhsEnum
    {
        AkirosiApli = 0,
        AkirosiAkyrotiko = 1,
        AfmCheck = 2,
        SetImerominiaApodosis = 3,
        AddKratiseis = 4,
        Grammatio = 5,
        SetTroposProsafksiseon = 6,
        EispraxhProsafksisis = 7
    }
}
