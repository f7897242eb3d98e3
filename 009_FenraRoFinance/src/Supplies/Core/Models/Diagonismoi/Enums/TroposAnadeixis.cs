namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi.Enums
{
    /// <summary>
    /// Ενδεικτικό τρόπου ανάδειξης απευθείας ανάθεσης/διαγωνισμού προμηθειών
    /// </summary>
    public enum TroposAnadeixis
    {
        /// <summary>
        /// Απευθείας ανάθεση
        /// </summary>
        Apeftheias = 1,

        /// <summary>
        /// Διαγωνισμός
        /// </summary>
        Diagonismos = 2
    }
}
