/*
 * DaneioDetailDto inherits every DaneioListDto field and adds only Scholia. Amounts such as
 * Ypoloipo and SinolikesPlirwmes are settable values that nothing here computes from one another.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

public class DaneioDetailDto : DaneioListDto
{
        public string? Scholia { get; set; }
}

public class DaneioListDto : EntityDto<int>
{
        public KatastasiDaneiou KatastasiDaneiou { get; set; }

        public string? ArithmosDaneiou { get; set; }

        public int SinoloDoseon { get; set; }

        public decimal ArxikiDosi { get; set; }

        public decimal PosoDosis { get; set; }

        public decimal SinoloDaneiou { get; set; }

        public decimal ApopliromenoPosoApoMetafora { get; set; }

        public int ErgazomenosId { get; set; }

        public decimal SinolikesPlirwmes { get; set; }

        public decimal Ypoloipo { get; set; }
}
