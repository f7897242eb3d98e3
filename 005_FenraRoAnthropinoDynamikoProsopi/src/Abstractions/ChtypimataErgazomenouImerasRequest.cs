/*
 * Request naming an ErgazomenosId and a day to look at.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class ChtypimataErgazomenouImerasRequest
    {
        public int ErgazomenosId { get; set; }

        /// <summary>
        /// Defaults to today's local date at midnight, read when the object is built, so both
        /// constructors target the current day unless Imera is set afterwards.
        /// </summary>
        public DateTime Imera { get; set; } = DateTime.Now.Date;

        public ChtypimataErgazomenouImerasRequest() { }

        public ChtypimataErgazomenouImerasRequest(int ergazomenosId)
        {
            this.ErgazomenosId = ergazomenosId;
        }
    }
}
