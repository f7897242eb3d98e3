/*
 * Sets how seconded employees take part in a selection: they are included, excluded, or handled by
 * the ChrisiApospasmenonMono option.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EksairesiApospasmenonSelectionType
    {
        /// <summary>
        /// Inclusion is 0, so it is the value of any field that was never set.
        /// </summary>
        [Description("Να συμπεριλαμβάνονται")]
        NaSymperilamvanontai = 0,

        [Description("Να εξαιρούνται")]
        NaEksairountai = 1,

        [Description("Χρήση Αποσπασμένων")]
        ChrisiApospasmenonMono = 2
    }
}
