/*
 * Lists record areas as bit flags so several can be combined in one value, each with a Greek
 * display text in its Description attribute.
 */
using System;
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums
{
    /// <summary>
    /// Every member is a distinct power of two from 1 to 8192, so values combine with bitwise OR:
    /// Klimakia | Vathmoi is 6. No member stands for zero.
    /// </summary>
    [Flags]
    public enum SistimataAntlisisPym
    {
        [Description("Καταχωρήσεις")]
        Kataxoriseis = 1,
        [Description("Αποφάσεις Κλιμακίων")]
        Klimakia = 2,
        [Description("Αποφάσεις Βαθμών")]
        Vathmoi = 4,
        [Description("Εντάξεις/Αποσπάσεις")]
        EntaksiApospasi = 8,
        [Description("Αποχωρήσεις")]
        Apochorisi = 16,
        [Description("Τίτλοι Σπουδών")]
        TitloiSpoudon = 32,
        [Description("Γλώσσες")]
        Glosses = 64,
        [Description("Επιμορφώσεις")]
        Epimorfoseis = 128,
        [Description("Δεξιότητες")]
        Deksiotites = 256,
        [Description("Αμοιβές/Ποινές")]
        AmoiviPoini = 512,
        [Description("Τοποθετήσεις")]
        Topothetiseis = 1024,
        [Description("Καρτέλα Εργαζομένου")]
        Kartela = 2048,
        [Description("Συμβάσεις")]
        Symvaseis = 4096,
        [Description("Προϋπηρεσίες")]
        Proypiresies = 8192,
    }
}
