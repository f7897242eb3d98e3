/*
 * Contract for a payroll period, covering its dates, day counts, and hours of employment before,
 * after and in total.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public interface IDiastimaMisthologiou
    {
        int ImeresErgasias { get; set; }
        /// <summary>
        /// Apo and Eos are nullable, so implementers must allow an open start or end; nothing here
        /// ties them to SynoloImeron.
        /// </summary>
        DateTime? Apo { get; set; }
        DateTime? Eos { get; set; }
        int SynoloImeron { get; set; }
        decimal OresApascholisisPrin { get; set; }
        decimal OresApascholisisMeta { get; set; }
        decimal SynoloOronApascholisis { get; set; }
    }
}
