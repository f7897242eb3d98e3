/*
 * Defines a WCF service contract for report operations. Each of the thirteen operations takes one
 * string and returns one string, and the contract sets no format for either. Every operation
 * declares the same four typed faults, so a client can tell a login failure, absent data, data not
 * yet finalized and a remote failure apart from a generic SOAP fault. The contract holds no state
 * and requires no order of calls; each operation stands alone.
 */
using System.ServiceModel;
using FenraRo.Finance.OpenData.Core.Exceptions.Eetaa;

namespace FenraRo.Finance.OpenData.Core
{
    /// <summary>
    /// The Namespace value sets the XML namespace of the contract's messages and actions, so
    /// changing it breaks existing clients. XmlSerializerFormat makes WCF serialize messages with
    /// XmlSerializer instead of DataContractSerializer.
    /// </summary>
    [ServiceContract(Namespace = "http://Synergasia.ServiceModel.Finance")]
    [XmlSerializerFormat]
    public interface IEETAAService
    {
        /// <summary>
        /// The FaultContract list must match the FaultException&lt;T&gt; detail types the
        /// implementation throws; a detail type not listed here cannot be caught by its type on the
        /// client.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataAccountsData(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataAccountsBalance(string data);

        /// <summary>
        /// As with the other operations, the string argument and result carry no schema in the
        /// contract, so the caller and the service must agree on the format elsewhere.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataStats(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataBoundsRecord(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataIncomesCollection(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataIntroGovernTrans(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataPayroll(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataHR(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataWorksCredits(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataWorksData(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataWorksFinanceYearData(string data);

        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportDataWorksPayments(string data);

        /// <summary>
        /// Method names become the operation names on the wire, so renaming any operation changes
        /// the contract that clients see.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(LoginException))]
        [FaultContract(typeof(UnavailableDataException))]
        [FaultContract(typeof(UnfinalizedDataException))]
        [FaultContract(typeof(RemoteException))]
        string getReportWorkBoundsData(string data);
    }
}
