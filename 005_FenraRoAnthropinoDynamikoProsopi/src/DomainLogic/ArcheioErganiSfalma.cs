/*
 * Holds one error entry tied to an optional employee id, with a description, a message and a URL.
 * The constructor can derive the URL from the id.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ArcheioErganiSfalma
        : EntityDto<int>
    {
        public int? ErgazomenosId { get; set; }

        public string Perigrafi { get; set; }

        public string Message { get; set; }

        public string Url { get; set; }

        public ArcheioErganiSfalma()
        {

        }

        public ArcheioErganiSfalma(int? ergazomenosId, string perigrafi, string message, string url = "")
        {
            ErgazomenosId = ergazomenosId;
            Perigrafi = perigrafi;
            Message = message;

            // When no URL is given and the id has a value, a path is built from it. For example,
            // id 42 gives "/Ergazomenos/42". Otherwise the given url is kept as is, which may be
            // empty or null when there is no id.
            if(string.IsNullOrEmpty(url) && ergazomenosId.HasValue)                
                Url = $"/Ergazomenos/{ergazomenosId}";
            else
                Url = url;
        }
    }
}
