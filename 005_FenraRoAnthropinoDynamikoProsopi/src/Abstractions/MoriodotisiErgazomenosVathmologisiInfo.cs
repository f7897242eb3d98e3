/*
 * Computes, once at construction, a weighted total score for one IMoriodotisiErgazomenos and keeps
 * readable forms of how it was obtained. The four weights are passed in and are not checked to add
 * up to 1.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class MoriodotisiErgazomenosVathmologisiInfo
    {
        /// <summary>
        /// moriodotisiErgazomenos must be non-null, since its Id and four scores are read right
        /// away.
        /// </summary>
        public MoriodotisiErgazomenosVathmologisiInfo(IMoriodotisiErgazomenos moriodotisiErgazomenos, decimal posostoProsonton, decimal posostoEmpeirias, decimal posostoAxiologisis, decimal posostoSinentfksis)
        {
            this.MoriodotisiErgazomenosId = moriodotisiErgazomenos.Id;
            // Plain weighted sum, with multiplication binding before addition. Example: scores 10,
            // 8, 6, 4 with weights 0.4, 0.3, 0.2, 0.1 give 4 + 2.4 + 1.2 + 0.4 = 8.0.
            this.SynolikiVathmologia = moriodotisiErgazomenos.VathmologiaProsonton
                    * posostoProsonton
                    + moriodotisiErgazomenos.VathmologiaEmpeirias
                    * posostoEmpeirias
                    + moriodotisiErgazomenos.VathmologiaAxiologisis
                    * posostoAxiologisis
                    + moriodotisiErgazomenos.VathmologiaSinenteuxis
                    * posostoSinentfksis;
            // Each weight is formatted with P2, which multiplies by 100 and adds the percent sign
            // in the current culture's style, so 0.4 shows as 40.00 % or similar.
            this.AnalysiPososton = new List<string>() { $"Προσόντα {posostoProsonton :P2}", $"Εμπειρία {posostoEmpeirias :P2}", $"Αξιολόγηση {posostoAxiologisis :P2}", $"Συνέντευξη {posostoSinentfksis :P2}" };

            // Scores are printed as stored while weights use "0.00", so the example above reads
            // "(10 * 0.40)+(8 * 0.30)+(6 * 0.20)+(4 * 0.10)", with the decimal separator following
            // the current culture.
            this.TyposYpologismou = $"({moriodotisiErgazomenos.VathmologiaProsonton} * {posostoProsonton :0.00})" +
                $"+({moriodotisiErgazomenos.VathmologiaEmpeirias} * {posostoEmpeirias :0.00})" +
                $"+({moriodotisiErgazomenos.VathmologiaAxiologisis} * {posostoAxiologisis :0.00})" +
                $"+({moriodotisiErgazomenos.VathmologiaSinenteuxis} * {posostoSinentfksis :0.00})";
        }

        public int MoriodotisiErgazomenosId { get; set; }

        public decimal SynolikiVathmologia { get; set; }

        public string TyposYpologismou { get; set; }

        public List<string> AnalysiPososton { get; set; }
    }
}
