/*
 * Sector of prior service: public, the DimosiouEE variant, or private, numbered 1 to 3 with no
 * member at 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ProelefsiProypiresias
    {
        [Description("Δημοσίου")]
        Dimosiou = 1,
        [Description("Δημοσίου Ε.Ε.")]
        DimosiouEE = 2,
        [Description("Ιδιωτικού")]
        Idiotikou = 3
    }
}
