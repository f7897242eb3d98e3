using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers
{
    /// <summary>
    /// Extension helpers for IAnapiria records.
    /// </summary>
    public static class AnapiriaExtensions
    {
        /// <summary>
        /// Returns whether the record still applies on the given date, comparing by calendar date
        /// only. A null onDate means the local current date and time.
        /// </summary>
        public static bool EinaiEnergi(this IAnapiria anapiria, DateTime? onDate)
        {
            if (onDate == null)
            {
                onDate = DateTime.Now;
            }

            // εφόσον έχει ημερομηνία Έως ελέγχω αν ισχύει
            if (anapiria.Eos != null)
            {
                // θα είναι ενεργή εάν η ημερομηνία Έως είναι >= ημερομηνία
                // ισχύους που ζητήθηκε από τον καλούντα
                return anapiria.Eos?.Date >= onDate?.Date;
            }

            // αλλιώς έχει μηδενική ημερομηνία Έως άρα δεν έχει λήξει
            // άρα είναι ενεργή
            return true;
        }
    }
}
