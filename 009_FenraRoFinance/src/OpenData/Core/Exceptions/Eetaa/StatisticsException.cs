/*
 * Statistics errors carry a FaultCode string next to the message. Each concrete subclass takes no
 * arguments and passes its own class name as that code, along with a fixed Greek message.
 */
using System;
namespace FenraRo.Finance.OpenData.Core.Exceptions.Eetaa
{
    public abstract class StatisticsException : Exception
    {
        public StatisticsException(string faultCode,string message)
            : base(message)
        {
            FaultCode = faultCode;
        }

        /// <summary>
        /// The setter is private, so the value is fixed once the base constructor runs.
        /// </summary>
        public string FaultCode { get; private set; }

    }

    public class LoginException : StatisticsException
    {
        public LoginException()
            : base("LoginException", "Δεν είναι έγκυρα τα αναγνωριστικά σύνδεσης του ονόματος και κωδικού χρήστη (username-password)")
        {

        }
    }

    public class UnavailableDataException : StatisticsException
    {
        public UnavailableDataException()
            : base("UnavailableDataException", "Δεν υπάρχουν τα δεδομένα που ζητήθηκαν")
        {

        }
    }
}
