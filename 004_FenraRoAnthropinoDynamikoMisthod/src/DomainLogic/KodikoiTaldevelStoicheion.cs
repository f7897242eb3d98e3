/*
 * Static holder of numeric codes: a property that returns 30 and a shared list of three codes.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public static class KodikoiTaldevelStoicheion
{
    public static int loipaEpoidomataKodikosTaldevel => 30;
    public static List<int> KodikoiTaldevelGiaEpistrofes = new()
    {
        109,
        110,
        114
    };
}
