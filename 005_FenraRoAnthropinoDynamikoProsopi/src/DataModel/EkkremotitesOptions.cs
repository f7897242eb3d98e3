/*
 * Holds an integer setting and a time value kept as unparsed text.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
public class EkkremotitesOptions
{
    public int DiastimaMprostaSeImeresPouThaPsaxnoumeGiaEkkremotites { get; set; }

    public string OraEktelesisProggramatismenonEkkremotiton { get; set; }
}
