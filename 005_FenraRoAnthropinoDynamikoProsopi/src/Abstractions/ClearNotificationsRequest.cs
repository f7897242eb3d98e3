/*
 * Carries only the ErgazomenosId whose notifications a clear call targets.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
	public class ClearNotificationsRequest
    {
		public int ErgazomenosId { get; set; }
	}
}
