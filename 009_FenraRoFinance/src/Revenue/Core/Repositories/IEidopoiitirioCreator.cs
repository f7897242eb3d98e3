/*
 * Declares a builder for a PraxhEidopitiriou. A caller creates or loads a praxh, builds a snapshot
 * from search criteria or from id lists, adds ofeiletes, and then calls Commit and
 * CreateRemittanceInfo. Settable callbacks and flags shape the build: the Dias, Elta and Nbg paths
 * each have a creating and a created hook. InsertBatchSize and the row-updated event expose
 * details of the insert.
 */
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories;
public interface IEidopoiitirioCreator
{
    PraxhEidopitiriou Praxh { get; }
    void CreatePraxh(int etosId);
    Task CreateSnapshotAsync(XreoseisSearchCriteria criteria, int etosId);
    Task CreateSnapshotAsync(IList<long> ofeiletesIDs, int etosId);
    Task CreateSnapshotByOfeiletesKatalogonAsync(IList<long> XKEIDs, int etosId);
    void ClearSnapshot();
    void Load(int praxhID);

    int GetMaxAATrapezas();
    void AddOfeileths(long ofeilethsID);

    /// <summary>
    /// These hooks are settable properties, not events, so assigning one replaces any handler set
    /// before it.
    /// </summary>
    Action<EidopoiitirioXreosiAddingArgs> OnXreosiAdding { get; set; }
    Action<Core.Models.PraxhEidopitiriouEggrafh> OnXreosiAdded { get; set; }
    Action<RemittanceInfCreating> OnDiasRmtInfCreating { get; set; }
    Action<RemittanceInfCreating> OnEltaRmtInfCreating { get; set; }
    Action<RemittanceInfCreating> OnNbgRmtInfCreating { get; set; }
    Action<RemittanceInfCreated> OnDiasRmtInfCreated { get; set; }
    Action<RemittanceInfCreated> OnEltaRmtInfCreated { get; set; }
    Action<RemittanceInfCreated> OnNbgRmtInfCreated { get; set; }

    /// <summary>
    /// This Func takes each PraxhEidopitiriouEggrafh and returns an int, so a caller can supply its
    /// own numbering instead of relying on GetMaxAATrapezas.
    /// </summary>
    Func<Core.Models.PraxhEidopitiriouEggrafh, int> OnGetNextAATrapezas { get; set; }
    bool UsePersistedSnapshot { get; set; }
    bool DiasEnabled { get; set; }
    bool BankNotificationsEnabled { get; set; }
    bool EltaEnabled { get; set; }
    /// <summary>
    /// Rounding, Bebaiomena, XreoseisSeDiakanonismo and OfeiletesGUID are nullable, so null is a
    /// valid setting separate from any value.
    /// </summary>
    decimal? Rounding { get; set; }
    bool? Bebaiomena { get; set; }
    bool? XreoseisSeDiakanonismo { get; set; }
    Guid? OfeiletesGUID { get; set; }
    bool ProkatavolesEnabled { get; set; }

    void Commit();

    void CreateRemittanceInfo();


    int InsertBatchSize { get; set; }

    /// <summary>
    /// Unlike the Action properties above, this is a real event, so several handlers can subscribe
    /// to it.
    /// </summary>
    event PraxhEidopitiriouEggrafhRowUpdatedEventEventHandler PraxhEidopitiriouEggrafhRowUpdatedEvent;
}
