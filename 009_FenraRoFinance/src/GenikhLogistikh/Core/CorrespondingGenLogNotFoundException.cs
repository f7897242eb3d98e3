/*
 * Exception that builds its text in its own _msg field and returns it by overriding Message,
 * instead of passing it to the base Exception.
 */
using System;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class CorrespondingGenLogNotFoundException : Exception
    {
        private string _msg = "Δεν βρέθηκε αντίστοιχος κωδικός γενικής λογιστικής για την δημιουργία του άρθρου.";

        public CorrespondingGenLogNotFoundException()
        {
        }

        /// <summary>
        /// Appends msg on a new line after the fixed Greek text. A null msg adds only the line
        /// break.
        /// </summary>
        public CorrespondingGenLogNotFoundException(string msg)
        {
            this._msg = this._msg + Environment.NewLine + msg;
        }

        public override string Message
        {
            get { return _msg; }
        }
    }
}
