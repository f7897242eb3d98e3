using FenraRo.Finance.GenikhLogistikh.Core.Models;

namespace FenraRo.Finance.GenikhLogistikh.Core;

/// <summary>
/// Header of a journal entry. AA and EidosID are marked in the docs as key fields.
/// </summary>
public interface IGenLogArthro
{
    int Id { get; set; }

    /// <summary>
    /// Υποχρεωτικό
    /// </summary>
    DateTime HmeromhniaArthrou { get; set; }

    /// <summary>
    /// Υποχρεωτικό εκτός από αυτό που γίνεται επιταγή απο τιμολόγιο 
    /// </summary>
    int? ParastatikoID { get; set; }

    /// <summary>
    /// Περιγραφή παραστατικού (Εύρεση διαφόρων παραμέτρων στα τιμολόγια)
    /// </summary>
    string? ParastatikoPerigrafi { get; set; }

    /// <summary>
    /// Υποχρεωτικό, αν δεν έχει οριστεί από το παραστατικό
    /// </summary>
    string? Aitiologia { get; set; }

    /// <summary>
    /// Υποχρεωτικό
    /// </summary>
    int EtosID { get; set; }

    /// <summary>
    /// Key - Υποχρεωτικό
    /// </summary>
    int AA { get; set; }

    /// <summary>
    /// Key - Υποχρεωτικό
    /// </summary>
    int EidosID { get; set; }

    /// <summary>
    /// Υποχρεωτικό
    /// (Αποφυγή περίπτωσης της 1 NOT NULL προυπόθεσης) 
    /// </summary>
    int KatastasiID { get; set; }

    /// <summary>
    /// Free-text remarks, optional.
    /// </summary>
    string? Sxolia { get; set; }

    /// <summary>
    /// Set when the entry was produced by a bulk update, and null otherwise.
    /// </summary>
    int? MazikiEnimerosiID { get; set; }

    /// <summary>
    /// Link navigation
    /// </summary>
    public IList<GenLog_ArthraEggrafes> EggrafesArthrou { get; set; }
}
