using FenraRo.Finance.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa
{
    /// <summary>
    /// Στατιστικό ΕΕΤΑΑ
    /// <seealso cref="https://collector.aade.gr/eetaa30/Pages/publicAccount_en.aspx">Στοιχεία Ν.Π.Δ.Δ</seealso>
    /// </summary>
    [Table("StatistikoEETAA")]
    public class StatistikoEetaa
    {
        /// <summary>
        /// Id Στατιστικού
        /// </summary>
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        /// <summary>
        /// Κωδικός ετήσιο στατιστικού
        /// </summary>
        [Column("EtosID")]
        public int EtosId { get; set; }

        /// <summary>
        /// Μήνας στατιστικού
        /// </summary>
        public int? Minas { get; set; }

        /// <summary>
        /// Ημερομηνία έκδοσης στατιστικού
        /// </summary>
        public DateTime? HmerominiaEkdosis { get; set; }

        /// <summary>
        /// Δεδομένα στατιστικού (XML)
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Ημερομηνία μεταβολής στατιστικού
        /// </summary>
        public DateTime? HmerominiaMetavolis { get; set; }

        /// <summary>
        /// Έκδοση στατιστικού
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Ημερομηνία μεταφόρτωσης
        /// </summary>
        public DateTime? UploadedOn { get; set; }

        /// <summary>
        /// Είδος στατιστικού ΕΕΤΑΑ
        /// </summary>

        [ForeignKey("EidosId")]
        public EidosStatistikouEetaa Eidos { get; set; }

        /// <summary>
        /// Το υπόλογο που υπέβαλε τα στατιστικά
        /// </summary>
        [ForeignKey("YpalilosId")]
        public Ypalilos Ekdotis { get; set; }

        /// <summary>
        /// Κατάσταση στατιστικού
        /// </summary>
        [ForeignKey("KatastasiId")]
        public KatastasiStatistikouEetaa Katastasi { get; set; }

        /// <summary>
        /// Σφάλματα επεξεργασίας (XML)
        /// </summary>
        public string Errors { get; set; }

        /// <summary>
        /// Id Υπαλλήλου που υπέβαλε το στατιστικό
        /// </summary>
        [Column("YpalilosID")]
        public int? YpalilosId { get; set; }

        /// <summary>
        /// Id Κατάστασης στατιστικού ΕΕΤΑΑ
        /// </summary>
        [Column("KatastasiID")]
        public int? KatastasiId { get; set; }

        /// <summary>
        /// Id Είδους Στατιστικού ΕΕΤΑΑ
        /// </summary>
        [Column("EidosID")]
        public int? EidosId { get; set; }
    }


}
