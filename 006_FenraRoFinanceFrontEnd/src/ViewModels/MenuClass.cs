/*
 * Builds the whole sidebar once, as a static two-level list: four areas with a title and an icon,
 * each holding a SubMenu of screens with a title and a path. A child's SectionId is two digits led
 * by its area's SectionId (Ταμείο holds 21, 22, 23 and 25, with no 24), and its ParentId repeats
 * that area id, so moving an entry to another area means changing both. Paths do not follow the
 * areas: all four Ταμείο screens live under esoda/.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.FrontEnd.ViewModels;

/// <summary>
/// The sidebar menu of the app: the screens by area. Paths are relative to the base address;
/// SectionIds are unique and ParentId points at the area an entry belongs to. A list that draws only
/// inside another screen (the measures of a statement, /esoda/metraeispraxhs) has no entry.
/// </summary>
public static class MenuClass
{
    /// <summary>
    /// Getter-only with an initializer, so every reader gets the same mutable List; adding,
    /// removing or editing items at run time changes the menu for all later readers.
    /// </summary>
    public static List<MenuItem> FinanceMenu { get; } = new List<MenuItem>
    {
        new MenuItem
        {
            // Area entries set no Path and no ParentId; only their SubMenu items carry paths.
            SectionId = 1, Title = "Έσοδα", Icon = "ti ti-cash",
            SubMenu = new List<MenuItem>
            {
                new MenuItem { SectionId = 11, ParentId = 1, Title = "Οφειλέτες", Path = "esoda/ofeiletes" },
                new MenuItem { SectionId = 12, ParentId = 1, Title = "Οίκοθεν", Path = "esoda/oikothen" },
                new MenuItem { SectionId = 13, ParentId = 1, Title = "Παραστατικά Εσόδων", Path = "esoda/parastatikaesodwn" },
                new MenuItem { SectionId = 14, ParentId = 1, Title = "Αποδείξεις Εσόδων", Path = "esoda/apodeixeis" },
                new MenuItem { SectionId = 15, ParentId = 1, Title = "Χρηματικοί Κατάλογοι", Path = "esoda/xrimatikoikatalogoi" },
                new MenuItem { SectionId = 16, ParentId = 1, Title = "Εγγραφές Χρηματικών Καταλόγων", Path = "esoda/xrimatikoikatalogoieggrafes" },
            }
        },
        new MenuItem
        {
            SectionId = 2, Title = "Ταμείο", Icon = "ti ti-building-bank",
            SubMenu = new List<MenuItem>
            {
                new MenuItem { SectionId = 21, ParentId = 2, Title = "Γραμμάτια Είσπραξης", Path = "esoda/grammatia" },
                new MenuItem { SectionId = 22, ParentId = 2, Title = "Τριπλότυπα", Path = "esoda/triplotipa" },
                new MenuItem { SectionId = 23, ParentId = 2, Title = "Κλείσιμο Ταμείου", Path = "esoda/kleisimotameiou" },
                new MenuItem { SectionId = 25, ParentId = 2, Title = "Καταστάσεις Μέτρων Είσπραξης", Path = "esoda/katastasimetroneispraxhs" },
            }
        },
        new MenuItem
        {
            SectionId = 3, Title = "Δαπάνες", Icon = "ti ti-receipt",
            SubMenu = new List<MenuItem>
            {
                new MenuItem { SectionId = 31, ParentId = 3, Title = "Αιτήσεις Δαπανών", Path = "dapanes/aitiseis" },
            }
        },
        new MenuItem
        {
            SectionId = 4, Title = "Διαχείριση", Icon = "ti ti-settings",
            SubMenu = new List<MenuItem>
            {
                new MenuItem { SectionId = 41, ParentId = 4, Title = "Χρήστες", Path = "diaxeirisi/xristes" },
                new MenuItem { SectionId = 42, ParentId = 4, Title = "Ρυθμίσεις", Path = "diaxeirisi/rythmiseis" },
                new MenuItem { SectionId = 43, ParentId = 4, Title = "Αρχεία Καταγραφής", Path = "diaxeirisi/log-files" },
            }
        },
    };
}
