/*
 * Declares mostly synchronous persistence for PainTicket objects, the DddXreosi rows of a praxh,
 * the identifiers generated for each ticket, and DiasCamtFile records with their entries. The
 * GetNext methods each take the ticket they number. The camt methods come in find and insert pairs
 * keyed by instrId, txId or stsId within one camtFileId.
 */
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.Dias;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IDiasRepository
{
    void UpdatePraxh_DiasDbtInitnScheduleStatus(int praxhId, int statusId);
    void UpdateDiasPainFile_UpdatedOn(int ticketId, DateTime uploadedOn);

    /// <summary>
    /// GetNextDddMsgID and GetNextDddPmtInfId each derive a string identifier from the ticket
    /// passed in; GetNextDddTxID below follows the same shape.
    /// </summary>
    string GetNextDddMsgID(Models.Dias.PainTicket ticket);
    string GetNextDddPmtInfId(Models.Dias.PainTicket ticket);


    // **************************
    // DIAS
    // **************************

    PainTicket GetNewPainTicket(DirectoryItem dirItem);
        
    /// <summary>
    /// The incrementEndToEndId flag is passed on each call, so the caller chooses whether this read
    /// also advances an end-to-end id.
    /// </summary>
    Task<IList<DddXreosi>> GetDddXreoseisByPraxhIDAsync(int praxhId, bool incrementEndToEndId);
    
    
    PainTicket LoadPainTicket(int id);

    IList<int> GetPendingScheduledPraxeis();
    
    void FinalizeTicket(PainTicket ticket, string filename, byte[] buff);

    bool FileIsDownloaded(string fileName);

    void UpdateDiasCamtFileRejectEntry(int ticketId, string fileName, string txId, string instrId);

    int? FindAnathesiPagiasEntolisByXmoInstrId(string instrId);

    /// <summary>
    /// This overload adds a filename to the instrId; both overloads return a nullable int, so
    /// callers must handle null.
    /// </summary>
    int? FindAnathesiPagiasEntolisByXmoInstrId(string instrId, string filename);

    IList<AnathesiPagiasEntolis> FindAnatheseisByMandateIdentification(string mndtId);

    string GetNextDddTxID(PainTicket ticket);

    /// <summary>
    /// The Find methods return int? and the Insert methods return nothing, so a caller that needs
    /// an entry id after inserting must call the matching Find again.
    /// </summary>
    int? FindCamtEntryIdByInstrId(int camtFileId, string instrId);
    void InsertDiasCamtFileEntryWithInstrId(string instrId, int camtFileId, string transactionCode, string schema);
    int? FindEntryIdByStsId(int camtFileId, string stsId);
    int? FindCamtEntryIdByTxId(int camtFileId, string txId);
    void InsertDiasCamtFileEntryWithTxId(string txId, int camtFileId, string transactionCode, string schema);
    void InsertDiasCamtFileEntryWithStsId(string stsId, int camtFileId, string transactionCode, string schema);

    DiasCamtFile FindCamtFileByName(string fileName);

    void SaveAnathesiPagion(AnathesiPagiasEntolis r);

    void SaveCamtFile(DiasCamtFile camtFile);

    /// <summary>
    /// The single string parameter is named v and is matched against a service tag.
    /// </summary>
    IList<string> GetDownloadedFilenamesByServiceTag(string v);
}
