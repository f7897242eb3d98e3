using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    /// <summary>
    /// What an employee's payroll calculation row stands for: the regular payroll, a move of the
    /// employee, or retroactive periods.
    /// </summary>
    public enum EidosMisthodosiasEnum
    {
        [Description("-")]
        Default = 0,
        [Description("Μεταφορά Εργαζομένου")]
        Move = 1,
        [Description("Αναδρομικά Περιόδων")]
        AnadromikaPeriodwn = 2,
        [Description("Μισθοδοσία")]
        Full = 3
    }

    public enum TypoiYpologismouAnadromikonEnum
    {
        [Description("-")]
        Default = 0
    }
}
