/*
 * TroposPliromisApodeixhsExodon's three values start at 1; 0 stays unnamed.
 */
namespace FenraRo.Finance.Supplies.Core.Enums
{
    public enum TroposPliromisApodeixhsExodon
    {
        Metrita = 1,
        Axiografo = 2,
        PistosiLogariasmou = 3 
    }
}
