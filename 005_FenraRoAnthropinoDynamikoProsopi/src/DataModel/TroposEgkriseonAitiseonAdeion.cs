/*
 * Who approves leave requests: the direct supervisor, director or general director, or a chosen
 * position or unit of the organisation chart.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Numeric order does not follow rank: the director (4) and general director (5) come after the
    /// organisation-chart choices (2 and 3).
    /// </summary>
    public enum TroposEgkriseonAitiseonAdeion
    {
        [Description("Άμεσος Προιστάμενος")]
        AmesosProistamenos = 1,
        [Description("Επιλογή Θέσης Οργανογράμματος")]
        MeThesiOrganogrammatos = 2,
        [Description("Επιλογή Μονάδας Οργανογράμματος")]
        MeMonadaOrganogrammatos = 3,
        [Description("Άμεσος Διευθυντής")]
        AmesosDiefthyntis = 4,
        [Description("Άμεσος Γενικός Διευθυντής")]
        AmesosGenikosDiefthyntis = 5
    }
}
