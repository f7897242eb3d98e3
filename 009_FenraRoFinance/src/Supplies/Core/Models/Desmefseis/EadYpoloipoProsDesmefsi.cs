/*
 * Plain shape with no mapping attributes. Its fields are non-nullable, so an unset
 * HmerominiaEkdosis reads as DateTime.MinValue.
 */
using System;

namespace FenraRo.Finance.Supplies.Core.Models.Desmefseis
{
    public class EadYpoloipoProsDesmefsi
    {
        public long KaDapanonId { get; set; }

        public int EadDetailsId { get; set; }

        public decimal YpoloipoProsDesmefsi { get; set; }

        public DateTime HmerominiaEkdosis { get; set; }
    }
}
