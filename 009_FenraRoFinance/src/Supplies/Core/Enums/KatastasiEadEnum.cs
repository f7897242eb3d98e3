/*
 * KatastasiEadEnum's three values start at 1, leaving 0 unnamed.
 */
namespace FenraRo.Finance.Supplies.Core.Enums
{
    public enum KatastasiEadEnum
    {
        Ekremis = 1,
        Oristikopoiimeni = 2,
        Akyromeni = 3
    }
}
