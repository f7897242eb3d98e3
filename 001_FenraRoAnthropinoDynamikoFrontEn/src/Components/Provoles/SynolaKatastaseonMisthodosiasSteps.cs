/*
 * Sets the order of a second four-step process, with Greek Description labels on each step.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using System.ComponentModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles;
public enum SynolaKatastaseonMisthodosiasSteps
{
    [Description("Κριτήρια")]
    Criteria = 1,

    /// <summary>
    /// Here Katastaseis comes second, before the employee step.
    /// </summary>
    [Description("Καταστάσεις")]
    Katastaseis = 2,

    [Description("Εργαζόμενοι")]
    Ergazomenoi = 3,

    [Description("Αποτελέσματα")]
    Apotelesmata = 4
}
