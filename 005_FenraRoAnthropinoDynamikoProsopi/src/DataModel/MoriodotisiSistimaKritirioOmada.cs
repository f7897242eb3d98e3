/*
 * Groups of criteria in the scoring system: other, qualifications, experience, evaluation and
 * interview; Allo is 0 and so is the default.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum MoriodotisiSistimaKritirioOmada
    {
        [Description("Άλλο")]
        Allo = 0,
        [Description("Προσόντα")]
        Prosonta = 1,
        [Description("Εμπειρία")]
        Empeiria = 2,
        [Description("Αξιολόγηση")]
        Axiologisi = 3,
        [Description("Συνέντευξη")]
        Sinenteuxi = 4
    }
}
