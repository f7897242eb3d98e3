/*
 * Sets the order of a four-step process from 1 to 4, with each step's Greek label held in its
 * Description attribute.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using System.ComponentModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Provoles;
public enum EktyposiGiaTameiaSteps
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no step.
    /// </summary>
    [Description("Κριτήρια")]
    Criteria = 1,

    [Description("Επιλογή Στοιχείων")]
    EpilogiStoicheion = 2,

    [Description("Καταστάσεις")]
    Katastaseis = 3,

    [Description("Αποτελέσματα")]
    Apotelesmata = 4
}
