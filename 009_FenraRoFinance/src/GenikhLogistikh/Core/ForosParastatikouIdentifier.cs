/*
 * Bundles a PosostoForou rate, a GenLogIDXreosis code id and a KatigoriaForouID, all set together
 * by the constructor. All three stay publicly settable afterwards.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class ForosParastatikouIdentifier
    {
        public ForosParastatikouIdentifier(decimal posostoForou, long genLogIDXreosis, int katigoriaForouID)
        {
            this.PosostoForou = posostoForou;
            this.GenLogIDXreosis = genLogIDXreosis;
            this.KatigoriaForouID = katigoriaForouID;
        }

        public decimal PosostoForou { get; set; }
        public long GenLogIDXreosis { get; set; }
        public int KatigoriaForouID { get; set; }
    }
}
