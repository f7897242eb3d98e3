/*
 * Time-attendance systems that can be chosen, with values 1 to 10 and no member at 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum SistimaOrometrisis
    {
        /// <summary>
        /// Each Description repeats or nearly repeats its member name, so the label shows the
        /// system's name as written, not a Greek translation.
        /// </summary>
        [Description("OrometrisiServiceStandalone")]
        OrometrisiServiceStandalone = 1,
        [Description("ZKTeco (ZkTime)")]
        ZKTeco = 2,
        [Description("CardWare")]
        CardWare = 3,
        [Description("Cardel")]
        Cardel = 4,
        [Description("HrMaster")]
        HRmaster = 5,
        [Description("BioStar")]
        BioStar = 6,
        [Description("TimeManager")]
        TimeManager = 7,
        [Description("GrandstreamDoor")]
        GrandstreamDoor = 8,
        [Description("GIGATms")]
        GIGATms = 9,
        [Description("SpataService")]
        SpataService = 10
    }
}
