using System;
using System.Collections.Generic;
using FenraRo.Finance.OpenData.Core.Models.Eetaa;

namespace FenraRo.Finance.OpenData.Core.Repositories
{
    /// <summary>
    /// Access to the stored statistics and the credentials used for reporting; statistics are keyed
    /// by year id and month.
    /// </summary>
    public interface IEetaaRepository
    {
        /// <summary>
        /// Takes no parameters, so there is a single stored set of credentials.
        /// </summary>
        EetaaCredentials GetStoredCredentials();
        /// <summary>
        /// Επιστρέφει απ' τη Βάση Δεδομένων όλες τις εγγραφές των στατιστικών (ΕΕΤΑΑ)
        /// </summary>
        /// <param name="etosId"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        IList<StatistikoEetaa> LoadStatistika(int etosId, int month);
        /// <summary>
        /// Επιστρέφει απ' τη Βάση Δεδομένων το συγκεκριμένο στατιστικό
        /// </summary>
        /// <param name="etosId"></param>
        /// <param name="month"></param>
        /// <param name="eidos"></param>
        /// <returns></returns>
        StatistikoEetaa LoadStatistiko(int etosId, int month, EidosStatistikouEetaaEnum eidos);
        /// <summary>
        /// Ενημερώνει στη βάση δεδομένων ότι το συγκεκριμένο στατιστικό έχει αναρτηθεί
        /// </summary>
        /// <param name="id">Το id του στατιστικού</param>
        /// <param name="now"></param>
        void SetUploaded(int id, DateTime now);
    }
}
