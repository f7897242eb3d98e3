/*
 * Exception whose message is the caller's msg, then a line break, then the fixed myMsg text. A
 * null msg formats as empty and leaves just the break and the fixed text.
 */
using System;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class ParastatikoNotSuportedException : Exception
    {
        private const string myMsg = "Το συγκεκριμένο παραστατικό δεν προβλέπεται να δημιουργεί άρθρο στη Γενική Λογιστική.";

        public ParastatikoNotSuportedException(string msg)
            : base(string.Format("{0}{1}{2}", msg, Environment.NewLine, myMsg))
        {
        }
    }
}
