/*
 * Attendance view mode: punches, worked time or absentees, with Unspecified at 0.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ParousiesMode
    {
        Unspecified = 0,

        Chtypimata = 1,

        Dedoulevmena = 2,

        Apous = 3

    }
}
