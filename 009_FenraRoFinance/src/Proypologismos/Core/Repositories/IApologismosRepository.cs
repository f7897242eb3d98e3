using System.Collections.Generic;
using FenraRo.Finance.Proypologismos.Core.Models.QueryResult;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Proypologismos.Core.Repositories
{
    /// <summary>
    /// The synchronous contract for budget execution reports. The overloads without arguments take
    /// no year or month filter.
    /// </summary>
    public interface IApologismosRepository
    {
        /// <summary>
        /// Επιστρέφει τα έσοδα του π.ε. από τη μορφή του Απολογισμού του π.ε.
        /// </summary>
        /// <returns>Πίνακας εσόδων</returns>
        List<ApologismosEsodon> GetApologismosEsodon();

        /// <summary>
        /// Επιστρέφει τα έσοδα του π.ε. από τη μορφή του Απολογισμού του π.ε.
        /// </summary>
        /// <param name="ka">Τμήμα του κωδικού ΚΑΕ</param>
        /// <param name="description">Τμήμα της περιγραφής</param>
        /// <param name="etos">Έτος</param>
        /// <param name="minas">Μήνας</param>
        /// <returns>Πίνακας εσόδων</returns>
        List<ApologismosEsodon> GetApologismosEsodon(string ka, string description, int etos, int minas);

        /// <summary>
        /// Επιστρέφει τα έσοδα του π.ε. από τη μορφή του Απολογισμού του π.ε. για το συγκεκριμένο parent
        /// </summary>
        /// <param name="kaId">Το Id του parent έσοδου</param>
        /// <returns>Πίνακας εσόδων</returns>
        List<ApologismosEsodon> GetApologismosEsodonChildren(int kaId, int minas);

        /// <summary>
        /// Επιστρέφει τα έξοδα του π.ε. από τη μορφή του Απολογισμού του π.ε.
        /// </summary>
        /// <returns>Πίνακας εξόδων</returns>
        List<ApologismosDapanon> GetApologismosDapanon();

        /// <summary>
        /// Επιστρέφει τα έξοδα του π.ε. από τη μορφή του Απολογισμού του π.ε.
        /// </summary>
        /// <param name="ka">Τμήμα του κωδικού ΚΑΕ</param>
        /// <param name="description">Tμήμα της περιγραφής</param>
        /// <param name="etos">Έτος</param>
        /// <param name="minas">Μήνας</param>
        /// <returns>Πίνακας εξόδων</returns>
        List<ApologismosDapanon> GetApologismosDapanon(string ka, string description, int etos, int minas);

        /// <summary>
        /// Επιστρέφει τα έξοδα του π.ε. από τη μορφή του Απολογισμού του π.ε. για το συγκεκριμένο parent
        /// </summary>
        /// <param name="kaId">Το Id του parent έξοδου</param>
        /// <returns>Πίνακας εξόδων</returns>
        List<ApologismosDapanon> GetApologismosDapanonChildren(int kaId, int minas);
        /// <summary>
        /// Εξαγωγή σε IQueryable των εσόδων του προϋπολογισμού
        /// </summary>
        FilteredSortedQueryable<ApologismosEsodon> GetIQueryableSortedEsodon(IList<ApologismosEsodon> query, IDataColumnOrder param);

        /// <summary>
        /// Εξαγωγή σε IQueryable των εξόδων του προϋπολογισμού
        /// </summary>
        FilteredSortedQueryable<ApologismosDapanon> GetIQueryableSortedDapanon(IList<ApologismosDapanon> query, IDataColumnOrder param);

        /// <summary>
        /// Επιστρέφει σε αναλυτικό πίνακα όλα τα έσοδα του έτους
        /// </summary>
        List<ApologismosEsodonAnaGenikoLogariasmo> GetApologismosEsodonAnaGenikoLogariasmo(int etos);
    }
}
