/*
 * Extends ErgazomenosSnapshotDto with read-only values computed for report output: declined name
 * forms from NameDeclensionEngine, and a heading and text pair chosen by SchesiErgasias. Nothing
 * is cached. Each read calls the engine again, and each getter runs a full declension but keeps
 * only one case from the result.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.Utilities.DeclensionEngine;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class ErgazomenosSnapshotReport : ErgazomenosSnapshotDto
    {
        /// <summary>
        /// When Fylo is null, Ypsilotiko is passed instead, so the person's own names still
        /// decline. Onoma uses NameType.Onoma and Eponimo uses NameType.Eponimo.
        /// </summary>
        public string OnomaGeniki => NameDeclensionEngine.GetDeclension(Onoma, Fylo ?? OrganogrammaApp.DataModel.Fylo.Ypsilotiko, Utilities.DeclensionEngine.Models.NameType.Onoma).Genitive;
        public string OnomaAitiatiki => NameDeclensionEngine.GetDeclension(Onoma, Fylo ?? OrganogrammaApp.DataModel.Fylo.Ypsilotiko, Utilities.DeclensionEngine.Models.NameType.Onoma).Accusative;
        public string EponimoGeniki => NameDeclensionEngine.GetDeclension(Eponimo, Fylo ?? OrganogrammaApp.DataModel.Fylo.Ypsilotiko, Utilities.DeclensionEngine.Models.NameType.Eponimo).Genitive;
        public string EponimoAitiatiki => NameDeclensionEngine.GetDeclension(Eponimo, Fylo ?? OrganogrammaApp.DataModel.Fylo.Ypsilotiko, Utilities.DeclensionEngine.Models.NameType.Eponimo).Accusative;
        /// <summary>
        /// The father's and mother's names ignore Fylo and always pass Arsen and Thily
        /// respectively.
        /// </summary>
        public string OnomaPatrosGeniki => NameDeclensionEngine.GetDeclension(OnomaPatros, OrganogrammaApp.DataModel.Fylo.Arsen, Utilities.DeclensionEngine.Models.NameType.Onoma).Genitive;
        public string OnomaPatrosAitiatiki => NameDeclensionEngine.GetDeclension(OnomaPatros, OrganogrammaApp.DataModel.Fylo.Arsen, Utilities.DeclensionEngine.Models.NameType.Onoma).Accusative;
        public string OnomaMitrosGeniki => NameDeclensionEngine.GetDeclension(OnomaMitros, OrganogrammaApp.DataModel.Fylo.Thily, Utilities.DeclensionEngine.Models.NameType.Onoma).Genitive;
        public string OnomaMitrosAitiatiki => NameDeclensionEngine.GetDeclension(OnomaMitros, OrganogrammaApp.DataModel.Fylo.Thily, Utilities.DeclensionEngine.Models.NameType.Onoma).Accusative;
        /// <summary>
        /// Monimos picks the label "Κλάδος" with KladosPerigrafi. Any other value picks
        /// "Ειδικότητα" with EidikotitaPerigrafi, so the two properties below must keep the same
        /// test.
        /// </summary>
        public string KladosEidikotitaTitlos => SchesiErgasias == DataModel.SchesiErgasias.Monimos ? "Κλάδος" : "Ειδικότητα";
        public string KladosEidikotitaPerigrafi => SchesiErgasias == DataModel.SchesiErgasias.Monimos ? KladosPerigrafi : EidikotitaPerigrafi;
    }
}
