/*
 * Describes one level of a code pattern: the alphabet each position may use (CharMode), how many
 * positions there are (CharCount), and a Delimiter prefix. getStartingKA builds the lowest value,
 * and getNextKAOf counts upward like an odometer over CharModeDesc. Both depend on CharModeDesc
 * being non-null.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class EpipedoKodikou
    {
        public EpipedoKodikou()
        {
        }

        public EpipedoKodikou(string pattern)
        {
            this.Pattern = pattern;
            init();
        }

        void init()
        {
        }


        public List<YpoEpipedoKodikou> YpoEpipeda { get; private set; } = new();
        public virtual string Delimiter { get; set; } = string.Empty;
        public virtual string Pattern { get; private set; }
        public virtual int Index { get; set; }
        public virtual CharModes CharMode { get; set; }
        public virtual int CharCount { get; set; }
        public virtual bool IsOptional { get; set; }

        /// <summary>
        /// Rebuilds the alphabet on every read, and the string order is the counting order. Mixed
        /// puts the Greek letters before the digits, so its FirstChar is 'Α' and its LastChar is
        /// '9'. Any mode outside the four cases returns null, and FirstChar and LastChar then fail.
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

        /// <summary>
        /// Returns the Delimiter followed by CharCount copies of FirstChar. For example, Delimiter
        /// ".", CharCount 3 and Numbers give ".000", or "000" when includeDelimiter is false.
        /// </summary>
        public string getStartingKA(bool includeDelimiter = true)
        {
            var del = includeDelimiter ? this. Delimiter : string.Empty;
            var res = del;
            while (res.Length < CharCount + del.Length)
                res = res + FirstChar;
            return res;
        }

        public char FirstChar
        {
            get { return CharModeDesc[0]; }
        }

        public char LastChar
        {
            get { return CharModeDesc[CharModeDesc.Length - 1]; }
        }

        /// <summary>
        /// Null or empty input restarts at getStartingKA(). Otherwise the method walks left from
        /// the last character: each LastChar rolls over to FirstChar, and the first other character
        /// moves to its successor. In Numbers, "09" becomes "10", while "99" rolls its leftmost
        /// position and returns null.
        /// </summary>
        public string getNextKAOf(string currStr)
        {
            if (currStr == null || string.IsNullOrEmpty(currStr))
            {
                return getStartingKA();
            }
            var sb = new StringBuilder(currStr);
            var idx = currStr.Length - 1;
            while (sb[idx] == LastChar)
            {
                if (idx > 0)
                {
                    sb[idx] = FirstChar;
                    idx--;
                }
                else
                {
                    return null; //reached max 
                }
            }
            // A character missing from the alphabet gives IndexOf -1, so it becomes the alphabet's
            // first character.
            sb[idx] = CharModeDesc[Array.IndexOf(CharModeDesc, sb[idx]) + 1];
            return sb.ToString();
        }
    }
}
