namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

/// <summary>
/// Defaults assume a 30-day month and 8 working hours both before and after any change.
/// </summary>
public class DiastimaMisthologiouDto : IDiastimaMisthologiou
{
    /// <summary>
    /// Ημ.
    /// </summary>
    public DateTime? Apo { get; set; }

    /// <summary>
    /// Ημ.
    /// </summary>
    public DateTime? Eos { get; set; }

    /// <summary>
    /// Σύνολο μερών ημερολογιακού μήνα.
    /// </summary>
    public int SynoloImeron { get; set; }

    /// <summary>
    /// Μέρες Ανάλογα με το πόσες μέρες πρέπει να δουλέψει.
    /// </summary>
    public int ImeresErgasias { get; set; } = 30;

    /// <summary>
    /// Σύνολο ωρών απασχόλησης πριν.
    /// </summary>
    public decimal OresApascholisisPrin { get; set; } = 8m;

    /// <summary>
    /// Σύνολο ωρών απασχόλησης μετά.
    /// </summary>
    public decimal OresApascholisisMeta { get; set; } = 8m;

    /// <summary>
    /// Σύνολο ωρών απασχόλησης.
    /// </summary>
    public decimal SynoloOronApascholisis { get; set; } = 8m;
}
