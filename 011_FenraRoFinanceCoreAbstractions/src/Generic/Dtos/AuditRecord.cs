using System;

namespace FenraRo.Finance.Core.Abstractions.Generic.Dtos
{
    /// <summary>
    /// Τα στοιχεία του χρήστη και της συναλλαγής όταν υπάρχει ενέργεια από το χρήστη
    /// </summary>
    public class AuditRecord
    {
        /// <summary>
        /// Το λογαριασμό του χρήστη
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Το fullname
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Το όνομα του μηχανήματος του χρήστη
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        /// To IP address
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// Αναγνωριστικό της συναλλαγής που γίνεται
        /// </summary>
        public string TransactionId { get; set; }

        /// <summary>
        /// Ημερομηνία της συναλλαγής.
        /// </summary>
        public DateTime? TransactionDate { get; set; }
    }
}
