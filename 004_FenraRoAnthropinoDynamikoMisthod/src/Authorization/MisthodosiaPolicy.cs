/*
 * Names the payroll authorization policies; the members take implicit values 0 to 3 by position.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Authorization
{
    public enum MisthodosiaPolicy
    {
        ReadOnlyMisthodosia,
        ReadWriteMisthodosiaEmployee,
        ReadWriteMisthodosia,
        ReadWriteHrisClient
    }
}
