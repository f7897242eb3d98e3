/*
 * Attendance states of an employee, values 1 to 7, covering presence, absence, surplus or short
 * work, a single clock punch, a strike and a work stoppage.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum KatastasiParousiasErgazomenou
    {
        [Description("Παρών")]
        Paron = 1,
        [Description("Απών")]
        Apon = 2,
        [Description("Πλεονάζουσα Εργασία")]
        PleonazousaErgasia = 3,
        [Description("Ελλειπής Εργασία")]
        ΕllipisErgasia = 4,
        [Description("Μονό Χτύπημα")]
        MonoChtypima = 5,
        /// <summary>
        /// Strike (6) and work stoppage (7) are separate from absence (2), so code that counts
        /// absences by Apon alone leaves them out.
        /// </summary>
        [Description("Απεργία")]
        Apergia = 6,
        [Description("Στάση Εργασίας")]
        StasiErgasias = 7
    }
}
