namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi.Enums
{
    /// <summary>
    /// Ενδεικτικό τρόπου αξιολόγησης διαγωνισμού προμηθειών
    /// </summary>
    public enum TroposAksiologisis
    {
        /// <summary>
        /// Μειοδοτικός
        /// </summary>
        Meiodotikos = 1,

        /// <summary>
        /// Πλειοδοτικός
        /// </summary>
        Pleiodotikos = 2,

    }
}
