/*
 * Two label-carrying kinds numbered 1 and 2, so the default 0 is unnamed.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public enum ApofasiYpologismouType
{
    [Description("Απόφαση Κλιμακίου")]
    ApofasiKlimakiou = 1,

    [Description("Απόφαση Βαθμού")]
    ApofasiVathmou = 2
}
