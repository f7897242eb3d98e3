using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.Interfaces
{
    /// <summary>
    /// Some members are settable while most are read-only, so those can be filled in after the user
    /// is built.
    /// </summary>
    public interface IAppUserDto
    {
        string Id { get; }
        string Afm { get; }
        string FullName { get; }
        string Email { get; }
        int? ErgazomenosId { get; }
        int? MyOrganogrammaId { get; }
        List<int> AllowedErgodotesIds { get; }
        AppRole Role { get; }
        TopothetisiRole TopothetisiRole { get; }
        AdeiesRole AdeiesRole { get; }
        PermissionToSubmitAdeies PermissionToSubmitAdeies { get; set; }
        bool EpitrepetaiNaAllakseiPosoStoicheionMisthodosias { get; set; }
        bool IsAiretos { get; }

        /// <summary>
        /// Για τους προιστ, επόπτες με δικαίωμα έγκρισης, υποβολής αιτήσεων ,
        /// πληροφόρησης υπόλοιπου αδειών κλπ
        /// </summary>
        int[] ErgazomenoiIdsPouAnaplironei { get; set; }

        /// <summary>
        /// Μόνο ο Id του εργαζομένου που είναι τοποθετημένος
        /// </summary>
        int[] MonadesTopothetimenosIds { get; }

        /// <summary>
        /// Μόνο ο Id του εργαζομένου που είναι τοποθετημένος
        /// </summary>
        int[] TheseisTopothetimenosIds { get; }

        /// <summary>
        /// Παίρνει όλα τα παιδιά των Προιστάμενων μονάδων του εργαζόμενου
        /// </summary>
        int[] MonadesIsProistamenosIds { get; }

        /// <summary>
        /// Παίρνει όλες όλα τα παιδιά των Επόπτων που έχει η μονάδα
        /// </summary>
        int[] MonadesIsEpoptisIds { get; set; }

        /// <summary>
        /// Είναι οι τοποθετήσεις των Άμεσων Προιστάμενων
        /// </summary>
        int[] AmesoiProistamenoiErgazomenosIds { get; set; }

        /// <summary>
        /// Είναι οι θέσεις που αναπληρώνει μόνο αυτές (Όχι Απεχός)
        /// </summary>
        string[] TheseisPouAnaplironei { get; set; }

        /// <summary>
        /// Είναι οι θέσεις που αναπληρώνει μόνο αυτές (Όχι Απεχός)
        /// </summary>
        int[] TheseisPouAnaplironeiIds { get; set; }

        bool CanLockYpologismoMisthodosias { get; set; }

        /// <summary>
        /// Εχει δικαίωμα να εμφανισεί τα ΙΗΟΧ στο μενού
        /// </summary>
        bool IsWebChtypimataEnabled { get; }

        /// <summary>
        /// Null leaves the permission unset, which differs from false; the paired string holds the
        /// monada ids it covers.
        /// </summary>
        bool? IsPermissionOrometrisiEnabled { get; set; }
        string MonadesIdsPermissionOrometrisi { get; set; }

        bool? IsPermissionVardiologioEnabled { get; set; }
        string MonadesIdsPermissionVardiologio { get; set; }

        bool? IsPermissionParousiologioEnabled { get; set; }
        string MonadesIdsPermissionParousiologio { get; set; }
    }

 
}
