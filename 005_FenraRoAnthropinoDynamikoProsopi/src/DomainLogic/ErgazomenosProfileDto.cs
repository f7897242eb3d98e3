/*
 * Employee profile and personnel DTOs. ErgazomenosProfileDto bundles an optional image id with a
 * snapshot and calculation data. ErgazomenosProsopikoBaseDto extends the OrganogrammaApp employee
 * base with an old code and contact fields. ErgazomenosProsopikoListDto and
 * ErgazomenosMeKartesOrometrisisDto build on that base, one with display descriptions and one with
 * card and placement lists. All three personnel classes carry the same EntityType name.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{   
    /// <summary>
    /// ErgazomenosSnapshot and StoicheiaYpologismou start as new instances, so readers can reach
    /// their members without null checks; EikonaId is null when there is no image.
    /// </summary>
    public class ErgazomenosProfileDto  
    {
        public int? EikonaId { get; set; }
        public ErgazomenosSnapshotDto ErgazomenosSnapshot { get; set; } = new ErgazomenosSnapshotDto();
        public YpologismosProsopikouErgazomenosDto StoicheiaYpologismou { get; set; } = new YpologismosProsopikouErgazomenosDto();

    }

    /// <summary>
    /// Adds description strings for list display. They are not derived from ids in this class and
    /// stay null unless set.
    /// </summary>
    [EntityType(entityName: "ErgazomenosProsopiko")]
    public class ErgazomenosProsopikoListDto
        : ErgazomenosProsopikoBaseDto
    {
        public string TrexousaSymvasiEidosSymvasisPerigrafi { get; set; }
        public string EidikotitaPerigrafi { get; set; }
        public string KladosPerigrafi { get; set; }
        public string KlimakioPerigrafi { get; set; }
        public string VathmosPerigrafi { get; set; }
        /// <summary>
        /// Nullable enum, so a row with no category stays null rather than taking the enum's zero
        /// value.
        /// </summary>
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
    }

    [EntityType(entityName: "ErgazomenosProsopiko")]
    public class ErgazomenosProsopikoBaseDto
        : OrganogrammaApp.DomainLogic.ErgazomenosBaseDto
    {
        /// <summary>
        /// PaliosKodikos is kept beside the base code fields as a separate string.
        /// </summary>
        public string PaliosKodikos { get; set; }

        // Contact details, edited on the employee card's contact tab (as the snapshot names them).
        public string Email { get; set; }
        public string EmailErgasias { get; set; }
        public string Kinito { get; set; }
        public string KinitoErgasias { get; set; }
        public string Stathero { get; set; }
        public string Odos { get; set; }
        public string Arithmos { get; set; }
        public string TK { get; set; }
        public string Periochi { get; set; }
        /// <summary>
        /// ChoraId and AutodioikisiId are optional and stay null when no value is chosen.
        /// </summary>
        public int? ChoraId { get; set; }
        public int? AutodioikisiId { get; set; }
    }

    /// <summary>
    /// Both lists have no initializer and are null until assigned.
    /// </summary>
    [EntityType(entityName: "ErgazomenosProsopiko")]
    public class ErgazomenosMeKartesOrometrisisDto
        : ErgazomenosProsopikoBaseDto
    {
        public List<ErgazomenosKartaOrometrisisDto> KartesOrometrisis { get; set; }

        public List<TopothetisiDto> Topothetiseis { get; set; }
    }
}
