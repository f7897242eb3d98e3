/*
 * Maps table EIDOSPARASTATIKOU with primary key column EidosParastatikouID. Parastatiko points
 * here through its required EidosParastatikouId.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("EIDOSPARASTATIKOU")]
    public class EidosParastatikou
    {
        [Column("EidosParastatikouID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public string EidosParastatikouPerigrafh { get; set; }
        /// <summary>
        /// Each flag is a nullable bool, so it can be true, false or null. Readers must treat null
        /// apart from false, for example with GetValueOrDefault(), which yields false.
        /// </summary>
        public Nullable<bool> isMisthodotiki { get; set; }
        public Nullable<bool> isKrathsh { get; set; }
        public Nullable<bool> isPropliromi { get; set; }
        public Nullable<bool> isReserved { get; set; }
        public Nullable<bool> isUserDefined { get; set; }
        public Nullable<bool> isPagiaProkatavoli { get; set; }
        public Nullable<bool> isParagrafi { get; set; }
        public Nullable<bool> isKaysima { get; set; }
        /// <summary>
        /// This is a free-text string column, and nothing here limits its values.
        /// </summary>
        public string MyDataInvoiceTypeCode { get; set; }
    }
}
