/*
 * Lists the special calculation forms, numbered 1 to 11, each with a Greek text label in its
 * Description attribute.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    /// <summary>
    /// The JSON converter maps only Yperories, Imeromisthia, Oromisthia, FormaΑnalysis, FormaForou
    /// and ExodaParastasis to concrete DTOs; the other members deserialize to null there.
    /// </summary>
    public enum EidikiFormaYpologismou
    {
        [Description("Υπερωρίες")]
        Yperories = 1,
        [Description("Ασθένειες")]
        Astheneies = 2,
        [Description("Ημερομίσθια")]
        Imeromisthia = 3,
        [Description("Ωρομίσθια")]
        Oromisthia = 4,
        [Description("Φόρμα ανάλυσης")]
        FormaΑnalysis = 5,
        [Description("Φόρμα εκκαθάρισης φόρου")]
        FormaForou = 6,
        [Description("Φόρμα εξόδων παράστασης")]
        ExodaParastasis = 7,
        [Description("Φόρμα ημερήσιας αποζημίωσης")]
        ImerisiaApozimiosi = 8,
        [Description("Εξοδούχοι")]
        Exoduxoi = 9,
        [Description("Οπτικό")]
        Optiko = 10,
        [Description("Προβλεπτικό νομικό")]
        ProbleptikoNomiko = 11
    }
}
