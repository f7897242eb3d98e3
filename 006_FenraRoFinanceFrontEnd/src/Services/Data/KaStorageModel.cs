namespace FenraRo.Finance.FrontEnd.Services.Data;

/// <summary>
/// A revenue code (Κ.Α.) as kept in the browser's storage; FullPerigrafi is what the pick lists show.
/// </summary>
public class KaStorageModel
{
	public long KaId { get; set; }
	public string Ka { get; set; }
	public string Perigrafi { get; set; }
	public string FullPerigrafi => $"{Ka} - {Perigrafi}";
}
