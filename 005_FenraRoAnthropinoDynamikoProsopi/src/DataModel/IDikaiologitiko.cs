/*
 * Contract for a supporting document, with acquisition, submission and recognition dates.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public interface IDikaiologitiko
    {
        DateTime ImerominiaApoktisis { get; set; }
        DateTime ImerominiaKatathesis { get; set; }
        /// <summary>
        /// Only the recognition date may be null.
        /// </summary>
        DateTime? ImerominiaAnagnorisis { get; set; }
    }
}
