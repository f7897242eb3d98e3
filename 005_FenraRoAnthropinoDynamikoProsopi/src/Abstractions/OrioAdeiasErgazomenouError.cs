/*
 * Error type with BaseErgazomenosError's fields; its constructors only forward to the base and it
 * adds no members.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class OrioAdeiasErgazomenouError : BaseErgazomenosError
    {
		public OrioAdeiasErgazomenouError()
		{

		}
		public OrioAdeiasErgazomenouError(int? ergazomenosId, string ergazomenosDescription, string message) : base(ergazomenosId, ergazomenosDescription, message)
		{
		}
	}
}
