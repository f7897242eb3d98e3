/*
 * Extends AppUserDto with arrays of related ids and names plus two flags, and implements
 * IAppUserDto. Every array starts as a new zero-length array, so readers can enumerate them
 * without null checks unless a caller assigns null.
 */
using FenraRo.AnthropinoDynamiko.Interfaces;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class AppUserFullInfoDto : AppUserDto, IAppUserDto
    {
        public int[] MonadesTopothetimenosIds { get; set; } = new int[0];
        public int[] ErgazomenoiIdsPouAnaplironei { get; set; } = new int[0];
        public int[] MonadesIsProistamenosIds { get; set; } = new int[0];
        public int[] MonadesIsEpoptisIds { get; set; } = new int[0];
        public int[] TheseisTopothetimenosIds { get; set; } = new int[0];
        public int[] AmesoiProistamenoiErgazomenosIds { get; set; } = new int[0];
        public string[] TheseisPouAnaplironei { get; set; } = new string[0];
        public int[] TheseisPouAnaplironeiIds { get; set; } = new int[0];
        public bool IsWebChtypimataEnabled { get; set; }
        public bool IsAiretos { get; set; }
    }
}
