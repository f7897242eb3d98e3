/*
 * Presentation and lookup helpers for payroll items. Two switches turn a
 * TyposOmadasStoicheiouMisthodosias into a background colour string or a CSS row class. A third
 * resolves an IStoicheioMisthodosias to a VasikoStoicheioYpologismouMisthodosias. That resolution
 * first maps the item's FormaYpologismou directly. Only when the form is FormaForou or absent does
 * it fall back to matching the item's codes against
 * VasikaStoicheiaYpologismouMisthodosiasDefinitions.AllVasikaStoicheia.
 */
#nullable disable
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public static class StoicheioMisthodosiasExtensions
    {
        /// <summary>
        /// Only the five listed groups get their own colour. Every other value, including an enum
        /// value outside the named members, gets the default.
        /// </summary>
        public static string GetBackgroundColorOmadas(this TyposOmadasStoicheiouMisthodosias typosStcoicheiou)
        {
            switch (typosStcoicheiou)
            {
                case TyposOmadasStoicheiouMisthodosias.Apodochi:
                    return "#C6DBCC";
                case TyposOmadasStoicheiouMisthodosias.Ergodotiki:
                    return "#ACA0C1";
                case TyposOmadasStoicheiouMisthodosias.Kratisi:
                    return "#E3A3A4";
                case TyposOmadasStoicheiouMisthodosias.Daneio:
                    return "#C8C9DF";
                case TyposOmadasStoicheiouMisthodosias.Foros:
                    return "#ACACB3";
                default:
                    return "#f5f5f5";
            }


        }

        /// <summary>
        /// Covers the same five groups as GetBackgroundColorOmadas, so adding a group means
        /// extending both switches.
        /// </summary>
        public static string GetRowClassOmadas(this TyposOmadasStoicheiouMisthodosias typosStcoicheiou)
        {
            switch (typosStcoicheiou)
            {
                case TyposOmadasStoicheiouMisthodosias.Apodochi:
                    return "typos-stoicheiou-apodochi";
                case TyposOmadasStoicheiouMisthodosias.Ergodotiki:
                    return "typos-stoicheiou-ergodotiki";
                case TyposOmadasStoicheiouMisthodosias.Kratisi:
                    return "typos-stoicheiou-kratisi";
                case TyposOmadasStoicheiouMisthodosias.Daneio:
                    return "typos-stoicheiou-daneio";
                case TyposOmadasStoicheiouMisthodosias.Foros:
                    return "typos-stoicheiou-foros";
                default:
                    return "typos-stoicheiou-other";
            }
        }
        public static VasikoStoicheioYpologismouMisthodosias GetVasikoStoicheioYpologismou(this IStoicheioMisthodosias stoicheio)
        {
            // A null item throws NullReferenceException here, because FormaYpologismou is read
            // before any check.
            switch (stoicheio.FormaYpologismou)
            {
                case EidikiFormaYpologismou.Yperories:
                    return VasikoStoicheioYpologismouMisthodosias.Yperories;
                case EidikiFormaYpologismou.Oromisthia:
                    return VasikoStoicheioYpologismouMisthodosias.Oromisthia;
                // These three forms share one result, so callers cannot tell them apart from the
                // return value.
                case EidikiFormaYpologismou.FormaΑnalysis:
                case EidikiFormaYpologismou.ExodaParastasis:
                case EidikiFormaYpologismou.ImerisiaApozimiosi:
                    return VasikoStoicheioYpologismouMisthodosias.FormaAnalisis;
                case EidikiFormaYpologismou.Imeromisthia:
                    return VasikoStoicheioYpologismouMisthodosias.Imeromisthia;
                case EidikiFormaYpologismou.FormaForou:
                // For example, an item with FormaYpologismou null, KodikosTaldevel 5 and
                // OmadaKodikosTaldevel null returns Kanena without any lookup.
                case null:
                    // Both codes must have a value. A match then needs equal KodikosTaldevel,
                    // group type and OmadaKodikosTaldevel.
                    if (stoicheio.KodikosTaldevel.HasValue && stoicheio.OmadaKodikosTaldevel.HasValue && VasikaStoicheiaYpologismouMisthodosiasDefinitions.AllVasikaStoicheia.Any(search =>
                        search.Value.KodikosTaldevel == stoicheio.KodikosTaldevel &&
                        search.Value.TyposOmadasStoicheiouMisthodosias == stoicheio.TyposOmadasStoicheiouMisthodosias &&
                        search.Value.OmadaKodikosTaldevel == stoicheio.OmadaKodikosTaldevel))
                    {
                        // Repeats the predicate of the Any check. If several entries match, the
                        // Key of the first one in enumeration order is returned.
                        return VasikaStoicheiaYpologismouMisthodosiasDefinitions.AllVasikaStoicheia.First(search =>
                        search.Value.KodikosTaldevel == stoicheio.KodikosTaldevel &&
                        search.Value.TyposOmadasStoicheiouMisthodosias == stoicheio.TyposOmadasStoicheiouMisthodosias &&
                        search.Value.OmadaKodikosTaldevel == stoicheio.OmadaKodikosTaldevel).Key;
                    }
                    // Falling out of the switch without a match ends at the Kanena return below,
                    // as do forms not listed above.
                    break;
            }
            return VasikoStoicheioYpologismouMisthodosias.Kanena;
        }
    }
}
