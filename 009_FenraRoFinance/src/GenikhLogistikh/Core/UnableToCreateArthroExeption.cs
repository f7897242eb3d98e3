/*
 * Same pattern as CorrespondingGenLogNotFoundException. Message returns _msg, and the string
 * constructor appends msg on a new line after the fixed text.
 */
using System;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class UnableToCreateArthroExeption : Exception
    {
        private string _msg = "Δεν ήταν δυνατή η δημιουργία του άρθρου.";

        public UnableToCreateArthroExeption()
        {
        }

        public UnableToCreateArthroExeption(string msg)
        {
            this._msg = this._msg + Environment.NewLine + msg;
        }

        public override string Message
        {
            get { return _msg; }
        }
    }
}
