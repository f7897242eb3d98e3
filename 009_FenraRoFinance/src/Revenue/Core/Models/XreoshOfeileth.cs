using System;

namespace FenraRo.Finance.Revenue.Core.Models
{
    /// <summary>
    /// Unmapped carrier for a charge's current and collected amounts for one debtor.
    /// </summary>
    public class XreoshOfeileth
    {
        public long? XreosiID { get; set; }
        public long? OfeilethsID { get; set; }

        /// <summary>
        /// Το τρέχον καθαρό ποσό της Χρέωσης, όπως καταγράφεται στην Ειστρακσ.
        /// </summary>
        public decimal CurrentKatharoPoso { get; set; }

        /// <summary>
        /// Το τρέχον ποσό της Πρόσθετης Χρέωσης, όπως καταγράφεται στην Ειστραξη.
        /// Μπορεί να είναι Ποσό ή Ποσοστό.
        /// </summary>
        public decimal CurrentProsafksisi { get; set; }

        /// <summary>
        /// Το τρέχον καθαρό ποσό της Εισπραξης, όπως καταγράφεται στην Ειστρακ.
        /// </summary>
        public decimal EispraksiKatharoPoso { get; set; }

        /// <summary>
        /// Το τρέχον ποσό της Πρόσθετης Εισπραξης, όπως καταγράφεται στην Ειστραξη.
        /// Μπορεί να είναι Ποσό ή Ποσοστό.
        /// </summary>
        public decimal EispraksiProsafksisi { get; set; }

        /// <summary>
        /// Το τρέχον Σύνολο της Εισπραξης, όπως καταγράφεται στην Ειστρακ.
        /// </summary>
        public decimal EispraksiSynolo { get; set; }

        /// <summary>
        /// Το Ποσό της Πρόσθετης Εισπραξης, με δεδομένο ότι αν στην Ειστραξη είναι Ποσοστό, έχει μετατραπεί σε Ποσό, πριν παραληφθεί.
        /// </summary>
        public decimal PrecalculatedProsafksisi { get; set; }

        /// <summary>
        /// Withholdings amount on the charge as it stands now.
        /// </summary>
        public decimal CurrentKrathseis { get; set; }
        /// <summary>
        /// Withholdings amount taken in this collection.
        /// </summary>
        public decimal EispraksiKrathseis { get; set; }

        public decimal CurrentSynolo { get; set; }

        /// <summary>
        /// Flag applied to the surcharge handling as a whole; it is not set per amount.
        /// </summary>
        public bool ProsafksisiAll { get; set; }

        public short? EidosXreosisID { get; set; }
        public string Perigrafi { get; set; }
        public bool isBebaiomeno { get; set; }

        public DateTime? HmerominiaLixis { get; set; }
    }
}
