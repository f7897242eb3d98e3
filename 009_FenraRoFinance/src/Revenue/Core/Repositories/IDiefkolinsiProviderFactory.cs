/*
 * Declares the factory that resolves IDiefkolinsiProvider instances by Guid key and exposes shared
 * resources: a connection string, new IDbConnection objects, an IServiceProvider and an
 * IHmerApodCapControlsTranslator.
 */
using FenraRo.Finance.Revenue.Core.Models;
using Microsoft.Data.SqlClient;
using System;
using System.Data;

namespace FenraRo.Finance.Revenue.Core.Repositories
{
    public interface IDiefkolinsiProviderFactory
    {
        IHmerApodCapControlsTranslator HmerApodCapControls { get; }
        /// <summary>
        /// The Guid looked up here has the same type as IDiefkolinsiProvider.Key, and
        /// IsEpitokioEmbeded and GetSenario are keyed the same way.
        /// </summary>
        IDiefkolinsiProvider GetByKey(Guid providerKey);
        bool IsEpitokioEmbeded(Guid key);
        SenarioDiefkolinsis GetSenario(Guid key);
        IDbConnection NewConnection();
        string ConnectionString { get; }
        IServiceProvider ServiceProvider { get; }
    }
}
