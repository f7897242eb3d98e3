/*
 * OristikException with a fixed Greek message saying the GenLog reference period has been
 * finalized.
 */
using FenraRo.Finance.Core.Exceptions;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class GenLog_OristikException : OristikException
    {
        public GenLog_OristikException()
            : base("Γενική Λογιστική. Η περίοδος αναφοράς έχει οριστικοποιηθεί.")
        {

        }
    }
}
