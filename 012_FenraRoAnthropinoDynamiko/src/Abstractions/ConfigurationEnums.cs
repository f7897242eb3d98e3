/*
 * Two configuration enums. Both number from 1, so a default 0 value matches no named member.
 */
namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public enum EnergiaEkkremotitasType
    {
        Modal = 1,
        Link,
        Action,
        KlisiApoDB,
        KanonikoPathos,
    }

    public enum EnergiaEkkremotitasComponents
    {
        EkkremotitesErgazomenon = 1,
        EkkremotitaDetailMeErgazomenous,
        EkkremotitaActionResponseMeErgazomenous,
        ProsopikoErgazomenoiXorisTopothetisi,
    }
}
