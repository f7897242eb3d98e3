/*
 * Request payload naming one ErgazomenosId and a list of EtiketesIds. UseEnergiSimvasi defaults to
 * true.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

public class EisagogiEtiketasRequestDto
{
    public int ErgazomenosId { get; set; }
    public bool UseEnergiSimvasi { get; set; } = true;
    public List<int> EtiketesIds { get; set; } = new();
}
