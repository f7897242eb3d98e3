/*
 * Two kinds of worker, each with a Greek Description for display; numbering starts at 1, so the
 * default value 0 has no name.
 */
using FenraRo.Core;
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosErgazomenou
    {
        [Description("Εργάτης")]
        Ergatis = 1,
        [Description("Υπάλληλος")]
        Ypallilos = 2
    }
}
