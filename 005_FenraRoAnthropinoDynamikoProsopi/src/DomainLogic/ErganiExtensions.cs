/*
 * Translates nullable domain enums into the integer codes used for Ergani, with one static method
 * per enum. Each method returns null for a null input and for any enum value it does not list, so
 * callers must handle a missing code. The methods share no state and can be called in any order.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public static class ErganiExtensions
    {
        public static int? MapFyloToErgani(Fylo? fylo)
        {
            switch (fylo) {
                case Fylo.Arsen:
                    return 0;
                case Fylo.Thily:
                    return 1;
            }
            return null;
        }

        /// <summary>
        /// Eggamos and SymfonoSymviosis share code 1, so this mapping cannot be reversed to a
        /// single value.
        /// </summary>
        public static int? MapOikogeneiakiKatastasiToErgani(OikogeneiakiKatastasi? oikogeneiakiKatastasi)
        {
            switch (oikogeneiakiKatastasi) {
                case OikogeneiakiKatastasi.Agamos:
                    return 0;
                case OikogeneiakiKatastasi.Eggamos:
                    return 1;
                case OikogeneiakiKatastasi.SymfonoSymviosis:
                    return 1;
                case OikogeneiakiKatastasi.Diazevgmenos:
                    return 2;
                case OikogeneiakiKatastasi.Chiros:
                    return 3;
            }
            return null;
        }

        /// <summary>
        /// Ergatis maps to 0 and Ypallilos to 1; any other kind of employee yields null.
        /// </summary>
        public static int? MapEidosErgazomenouToErganiCharaktirismos(EidosErgazomenou? eidosErgazomenou)
        {
            switch (eidosErgazomenou) {
                case EidosErgazomenou.Ergatis:
                    return 0;
                case EidosErgazomenou.Ypallilos:
                    return 1;
            }
            return null;
        }

        /// <summary>
        /// EkPeritropis maps to 3, so this method never returns 2.
        /// </summary>
        public static int? MapEidosApascolisisToErgani(EidosApascholisis? eidosApascholisis)
        {
            switch (eidosApascholisis) {
                case EidosApascholisis.Pliris:
                    return 0;
                case EidosApascholisis.Merikis:
                    return 1;
                case EidosApascholisis.EkPeritropis:
                    return 3;
            }
            return null;
        }

        /// <summary>
        /// AoristouChronou maps to 0, OrismenouChronou to 1 and Ergou to 2.
        /// </summary>
        public static int? MapSchesiErgasiasToErgani(SchesiErgasias? schesiErgasias)
        {
            switch (schesiErgasias) {
                case SchesiErgasias.AoristouChronou:
                    return 0;
                case SchesiErgasias.OrismenouChronou:
                    return 1;
                case SchesiErgasias.Ergou:
                    return 2;

            }
            return null;
        }

    }
}
