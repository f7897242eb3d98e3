/*
 * Filter connectors numbered implicitly from And = 0 to OrNot = 3, so reordering them renumbers
 * them.
 */
using System.ComponentModel;

namespace FenraRo.Core.Models
{
    public enum FilterOperator
    {
        [Description("Και")]
        And,
        [Description("Ή")]
        Or,
        [Description("Και Όχι")]
        AndNot,
        [Description("Ή Όχι")]
        OrNot

    }

}
