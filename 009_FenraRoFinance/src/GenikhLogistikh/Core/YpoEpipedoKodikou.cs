/*
 * One sub-part of an EpipedoKodikou level. Epipedo refers to the owning level, and Index and
 * CharMode give this part's position and allowed characters.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class YpoEpipedoKodikou
    {
        public YpoEpipedoKodikou()
        {
        }
        public virtual EpipedoKodikou Epipedo { get; set; }
        public virtual int Index { get; set; }
        public virtual CharModes CharMode { get; set; }

        /// <summary>
        /// Same alphabets as EpipedoKodikou.CharModeDesc, rebuilt on every read. A CharMode outside
        /// the four cases returns null, so callers must check before indexing into the result.
        /// </summary>
        public char[] CharModeDesc
        {
            get
            {
                var NumbersChars = "0123456789";
                var AlphaChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                var GreekChars = "ΑΒΓΔΕΗΖΘΙΚΛΜΝΞΟΠΡΣΤΥΦΧΨΩ";
                switch (CharMode)
                {
                    case CharModes.Numbers:
                        return NumbersChars.ToCharArray();
                    case CharModes.GreekChars:
                        return GreekChars.ToCharArray();
                    case CharModes.EnglishChars:
                        return AlphaChars.ToCharArray();
                    case CharModes.Mixed:
                        return (GreekChars + NumbersChars).ToCharArray();
                }

                return null;
            }
        }
    }
}
