/*
 * Two StatisticsException types that pass their own class name as a code string along with a
 * message. UnfinalizedDataException uses a fixed Greek message, and RemoteException uses the
 * caller's message.
 */
namespace FenraRo.Finance.OpenData.Core.Exceptions.Eetaa
{
    public class UnfinalizedDataException : StatisticsException
    {
        public UnfinalizedDataException()
            : base("UnfinalizedDataException", "Δεν υπάρχουν οριστικοποιημένα δεδομένα")
        {
        }
    }


    public class RemoteException : StatisticsException
    {
        public RemoteException(string message) : base("RemoteException", message)
        {
        }
    }
}
