/*
 * Maps leave kinds to the numbered absence categories reported to ELSTAT. Each Description begins
 * with its category number, from 0 for leave that is not reported up to 10.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosAdeiasElstat
    {
        /// <summary>
        /// Only DenPaeiElstat has an explicit value; the rest count up from it. As a result each
        /// value equals the number leading its Description, which stays true only while the members
        /// keep this order.
        /// </summary>
        [Description("0. Δεν πάει ΕΛΣΤΑΤ")]
        DenPaeiElstat = 0,

        [Description("1. Απουσία λόγω ασθένειας")]
        ApousiaLogoAstheneias,

        [Description("2. Απουσία λόγω άδειας κύησης (συμπεριλαμβάνεται και η κανονική άδεια κυοφορίας με αποδοχές, άδεια για ειδική θεραπεία)")]
        ApousiaLogoAdeiasKihshs,

        [Description("3. Απουσία λόγω άδειας λοχείας/τοκετού")]
        ApousiaLogoAdeiasLoxeiasToketou,

        [Description("4. Απουσία λόγω ειδικής άδειας υιοθεσίας τέκνου")]
        ApousiaLogoEidikisAdeiasYiothesiasTeknou,

        [Description("5. Απουσία λόγω άδειας ανατροφής τέκνου")]
        ApousiaLogoAdeiasAnatrofisTeknou,

        [Description("6. Απουσία λόγω ασθένειας τέκνων")]
        ApousiaLogoAstheneiasTeknon,

        [Description("7. Απουσία λόγω ειδικών αδειών για νοσήματα/αναπηρία που αφορούν στους ΙΔΙΟΥΣ τους ΥΠΑΛΛΗΛΟΥΣ")]
        ApousiaLogoEidikonAdeionGiaNosimataAnapiriaΥpallilon,

        [Description("8. Απουσία λόγω ειδικών αδειών για νοσήματα που αφορούν στους ΣΥΖΥΓΟΥΣ ή/και στα ΤΕΚΝΑ των υπαλλήλων")]
        ApousiaLogoEidikonAdeionGiaNosimataSuzugonKaiTeknon,

        [Description("9. Απουσία λόγω γονικής άδειας")]
        ApousiaLogoGonikisAdeias,

        [Description("10. Απουσία για ετήσιο γυναικολογικό έλεγχο")]
        ApousiaGiaEtisioGynaikologikoElegxo,
    }
}
