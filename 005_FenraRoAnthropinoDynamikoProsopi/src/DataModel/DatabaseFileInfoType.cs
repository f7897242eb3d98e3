/*
 * Stored file types. Image, with value 1, is the only member.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum DatabaseFileInfoType
    {
        [Description("Εικόνα")]
        Image = 1,
    }
}
