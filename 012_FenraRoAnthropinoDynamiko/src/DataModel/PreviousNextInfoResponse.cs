/*
 * Describes the current position in a list and the neighbouring records, for previous and next
 * navigation.
 */
#region


#endregion

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// Το αποτέλεσμα του previousnext controller
    /// </summary>
    public class PreviousNextInfoResponse
    {
        /// <summary>
        /// The 1bassed current position
        /// </summary>
        /// <value></value>
        public int CurrentViewing { get; set; }

        public int TotalLength { get; set; }
        /// <summary>
        /// Has no default, so it stays null unless set, as does Next.
        /// </summary>
        public PreviousNextInfoResult Previous { get; set; }
        public PreviousNextInfoResult Next { get; set; }
    }

    public class PreviousNextInfoResult
    {
        /// <summary>
        /// Each neighbour carries its id plus up to three text forms for display or lookup.
        /// </summary>
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        public string PerigrafiAlternative { get; set; }
        public string Identifier { get; set; }
    }
}
