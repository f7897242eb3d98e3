/*
 * Calendar interaction modes with explicit values 0 to 6, so each number stays fixed if members
 * are reordered.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public enum CalendarMode
    {
        EpilogiImerasKaiOras = 0,
        EpilogiImeras = 1,
        Add = 2,
        Remove = 3,
        ImeresErgasias = 4,
        Kanoniki = 5,
        NoAsfaliseis = 6
    }
}
