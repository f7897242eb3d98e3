namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi.Enums
{
    /// <summary>
    /// Ενδεικτικό τύπου διαγωνισμού προμηθειών
    /// </summary>
    public enum EidosDiagonismou
    {
        /// <summary>
        /// Ανοιχτός διαγωνισμός
        /// </summary>
        Anoiktos = 1,

        /// <summary>
        /// Κλειστός διαγωνισμός
        /// </summary>
        Kleistos = 2,

        /// <summary>
        /// Πρόχειρος διαγωνισμός
        /// </summary>
        Proxeiros = 3,

        /// <summary>
        /// Απευθείας ανάθεση
        /// </summary>
        Apeftheias = 4
    }
}
