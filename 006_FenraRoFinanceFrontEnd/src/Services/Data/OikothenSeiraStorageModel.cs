namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// A series of the issued-from-office (οίκοθεν) entries as kept in the browser's storage.
/// </summary>
public class OikothenSeiraStorageModel
{
	public int Id { get; set; }
	public string Perigrafi { get; set; }
}
