/*
 * Base shape for an error tied to one ErgazomenosId: an optional id, a description and a message.
 * The parameterless constructor leaves all three null, and the other constructor sets all three in
 * one call.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class BaseErgazomenosError
    {
        public int? ErgazomenosId { get; set; }

        public string ErgazomenosDescription { get; set; }

        public string ErrorMessage { get; set; }

        public BaseErgazomenosError()
        {

        }

        /// <summary>
        /// ergazomenosId is nullable here, so an error can be built without any ErgazomenosId.
        /// </summary>
        public BaseErgazomenosError(int? ergazomenosId, string ergazomenosDescription, string message)
        {
            this.ErgazomenosId = ergazomenosId;
            this.ErgazomenosDescription = ergazomenosDescription;
            this.ErrorMessage = message;
        }
    }
}
