using System.ComponentModel;
using System.Text.Json.Serialization;
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Ειδικοί Τύποι Ακαδ. Τίτλων για γενικευμένους υπολογισμούς μηνιαίων αποδοχών
    /// </summary>
    public enum EidikosTyposTitlouGiaYpologismo
    {
        /// <summary>
        /// Choris = 0 is the default when no special type is set.
        /// </summary>
        [Description("Χωρίς Ειδικό Τύπο Τίτλου")]
        Choris = 0,

        [Description("Δημόσιας Διοίκησης")]
        DimosiasDioikisis,

        [Description("ΙΕΚ Διετούς Φοίτησης")]
        IekDietes,
        [Description("Κανένας")]
        Kanenas
    }
}
