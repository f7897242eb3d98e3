/*
 * Formats decimals as euro strings with dots between thousands and a comma before the decimals:
 * 1234.5m gives "1.234,50 €".
 */
using System.Globalization;

namespace FenraRo.Finance.FrontEnd.Shared.Extentions
{
    public static class DecimalExtensions
    {
        public static string ToCurrency(this decimal amount)
        {
            var format = new NumberFormatInfo
            {
                NumberGroupSeparator = ".",
                NumberDecimalSeparator = ","
            };

            return $"{amount.ToString("#,##0.00", format)} €";


        }

        public static string ToCurrency(this decimal? amount)
        {
            // A null amount falls through to "0,00", so it prints as "0,00 €", the same as zero.
            return $"{amount?.ToString("#,##0.00", new NumberFormatInfo
            {
                NumberGroupSeparator = ".",
                NumberDecimalSeparator = ","
            }) ?? "0,00"} €";
        }
    }
}
