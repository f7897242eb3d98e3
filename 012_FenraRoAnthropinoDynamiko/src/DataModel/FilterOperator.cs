/*
 * Gives four ways to join filter conditions; their implicit values run from And = 0 to OrNot = 3.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public enum FilterOperator
    {
        [Description("Και")] And,
        [Description("Ή")] Or,
        [Description("Και Όχι")] AndNot,
        [Description("Ή Όχι")] OrNot,
    }
}
