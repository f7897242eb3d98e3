/*
 * Error tied to an ErgazomenosId and optionally a day, with a ToString that turns it into one
 * readable line. The constructors here take a non-null int id, so an instance built through them
 * always has ErgazomenosId set, while the description comes only from the base property.
 */
using System;
using System.Linq;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class ErgazomenosMeImeraError : BaseErgazomenosError
    {
        public DateTime? Imera { get; set; }

        public ErgazomenosMeImeraError()
        {

        }

        /// <summary>
        /// Leaves ErrorMessage and ErgazomenosDescription null; ToString then renders an empty
        /// message after the id.
        /// </summary>
        public ErgazomenosMeImeraError(int ergazomenosId, DateTime? imera = null)
        {
            this.ErgazomenosId = ergazomenosId;
            this.Imera = imera;
        }

        public ErgazomenosMeImeraError(int ergazomenosId, DateTime? imera, string message)
        {
            this.ErgazomenosId = ergazomenosId;
            this.Imera = imera;
            this.ErrorMessage = message;
        }

        /// <summary>
        /// Prefers the description over the id and does not include Imera. Example: id 5, blank
        /// description, message "X" gives "ErgazomenosId: 5: X"; with description "D" it gives "D:
        /// X".
        /// </summary>
        public override string ToString()
        {
            StringBuilder strB = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(this.ErgazomenosDescription))
            {
                strB.Append($"{this.ErgazomenosDescription}");
            }
            else if (this.ErgazomenosId != null)
            {
                strB.Append($"ErgazomenosId: {this.ErgazomenosId}");
            }

            // The ": " separator is added only when a description or id went in first; with
            // neither, the result is just the message, or an empty string when the message is
            // null.
            if (strB.Length > 0)
            {
                strB.Append(": ");
            }

            strB.Append($"{this.ErrorMessage}");

            return strB.ToString();
        }
    }
}
