namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public enum EnergiaEkkremotitasType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is never a defined member.
        /// </summary>
        Component = 1,
        Link,
        Action,
    }

    public enum EnergiaEkkremotitasComponents
    {
        EkkremotitesErgazomenon = 1
    }
}
