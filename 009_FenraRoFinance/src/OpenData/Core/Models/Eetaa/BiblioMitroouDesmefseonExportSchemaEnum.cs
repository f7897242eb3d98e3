/*
 * Selects between a detailed and a summary export layout, stored as int.
 */
namespace FenraRo.Finance.OpenData.Core.Models.Eetaa
{
    public enum BiblioMitroouDesmefseonExportSchemaEnum:int
    {
        Analitiko = 0,
        SygkentrotikoVersion1 = 1
    }
}
