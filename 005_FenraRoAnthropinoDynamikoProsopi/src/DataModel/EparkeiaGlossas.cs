/*
 * Grades of language proficiency with Greek labels.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EparkeiaGlossas
    {
        [Description("Καλή")]
        Kali = 1,
        
        [Description("Πολύ Καλή")]
        PolyKali = 2,
        
        [Description("Άριστη")]
        Aristi = 3,
        
        /// <summary>
        /// Metria (moderate) takes 4 although its label ranks below Kali, so numeric order does not
        /// follow proficiency; compare grades by meaning.
        /// </summary>
        [Description("Μέτρια")]
        Metria = 4
    }
}
