/*
 * Holds the string names for notification and progress messages of background operations. Most
 * operations have a Start name and a matching Progressed name; in the last groups, and once
 * earlier, the Progressed constant is declared before its Start partner. Constant names and their
 * string values do not always match, and the two names of a pair are not always spelled alike, so
 * code and clients must agree on the string value, not on the identifier or on a pattern derived
 * from it.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// These are const fields, so each value is copied into every assembly that uses it at build
    /// time; after changing a value, rebuild all consumers or they keep using the old text.
    /// </summary>
    public class NotificationsMethodsConsts
    {
        // The notification groups that signalR calls for updates
        public const string NewNotificationAdded = "NewNotificationAdded";
        /// <summary>
        /// The value drops the trailing "Received" of the constant name, so anything matching on
        /// the text must use "OrganogrammaSeedState".
        /// </summary>
        public const string OrganogrammaSeedStateReceived = "OrganogrammaSeedState";
        /// <summary>
        /// The value uses the plural "ErgazomenoiSeedState" while the constant name says
        /// Ergazomenos, so search by value when tracing who uses it.
        /// </summary>
        public const string ErgazomenosSeedStateReceived = "ErgazomenoiSeedState";
        /// <summary>
        /// Unlike the two above, this value keeps the full constant name including "Received".
        /// </summary>
        public const string OrganogrammaImportDbSeedStateReceived = "OrganogrammaImportDbSeedStateReceived";
        /// <summary>
        /// The public API pull and the Excel pull have separate Start and Progressed names, so
        /// messages of the two pulls can be told apart by name.
        /// </summary>
        public const string StartPullOrganogrammaApografisPublicApi = "StartPullOrganogrammaApografisPublicApi";
        public const string PullOrganogrammaApografisPublicApiProgressed = "PullOrganogrammaApografisPublicApiProgressed";
        public const string StartPullOrganogrammaApografisExcel = "StartPullOrganogrammaApografisExcel";
        public const string PullOrganogrammaApografisExcelProgressed = "PullOrganogrammaApografisExcelProgressed";
        /// <summary>
        /// Start and Progressed are worded differently here (StartMazikoYpologismoProsopikou
        /// against YpologismosProsopikouProgressed), so the partner cannot be found by trimming
        /// "Start".
        /// </summary>
        public const string StartMazikoYpologismoProsopikou = "StartMazikoYpologismoProsopikou";
        public const string YpologismosProsopikouProgressed = "YpologismosProsopikouProgressed";
        /// <summary>
        /// Again the pair is spelled differently: Moriodotisis in the Start name, Moriodotiseis in
        /// the Progressed name.
        /// </summary>
        public const string StartYpologismosMoriodotisis = "StartYpologismosMoriodotisis";
        public const string YpologismosMoriodotiseisProgressed = "YpologismosMoriodotiseisProgressed";
        public const string StartYpologismosDedouleumenon = "StartYpologismosDedouleumenon";
        public const string YpologismosDedouleumenonProgressed = "YpologismosDedouleumenonProgressed";
        public const string StartYpologismosOrionAdeias = "StartYpologismosOrionAdeias";
        public const string YpologismosOrionAdeiasProgressed = "YpologismosOrionAdeiasProgressed";
        public const string StartCheckKlimakia = "StartCheckKlimakia";
        public const string CheckKlimakiaProgressed = "CheckKlimakiaProgressed";
        public const string StartSisxetisiKladon = "StartSisxetisiKladon";
        public const string SisxetisiKladonProgressed = "SisxetisiKladonProgressed";
        public const string StartSisxetisiEidikotiton = "StartSisxetisiEidikotiton";
        public const string SisxetisiEidikotitonProgressed = "SisxetisiEidikotitonProgressed";
        public const string StartMazikiAnathesiOrarion = "StartMazikiAnathesiOrarion";
        public const string MazikiAnathesiOrarionProgressed = "MazikiAnathesiOrarionProgressed";
        /// <summary>
        /// The constant ends in Antlisi but its value is "StartMazikiEnarksiErgazomenon", and its
        /// Progressed partner on the next line has no Antlisi either; the Apothikeusi pair below
        /// keeps the suffix in both.
        /// </summary>
        public const string StartMazikiEnarksiErgazomenonAntlisi = "StartMazikiEnarksiErgazomenon";
        public const string MazikiEnarksiErgazomenonProgressed = "MazikiEnarksiErgazomenonProgressed";
        public const string StartMazikiEnarksiErgazomenonApothikeusi = "StartMazikiEnarksiErgazomenonApothikeusi";
        public const string MazikiEnarksiErgazomenonApothikeusiProgressed = "MazikiEnarksiErgazomenonApothikeusiProgressed";
        public const string StartMazikiProsthikiEggrafon = "StartMazikiProsthikiEggrafon";
        public const string MazikiProsthikiEggrafonProgressed = "MazikiProsthikiEggrafonProgressed";
        public const string StartMazikiAntlisiEggrafon = "StartMazikiAntlisiEggrafon";
        public const string MazikiAntlisiEggrafonProgressed = "MazikiAntlisiEggrafonProgressed";
        public const string StartMazikiLipsiEggrafon = "StartMazikiLipsiEggrafon";
        public const string MazikiLipsiEggrafonProgressed = "MazikiLipsiEggrafonProgressed";
        public const string StartMazikiAllagiKladonEidikotiton = "StartMazikiAllagiKladonEidikotiton";
        public const string MazikiAllagiKladonEidikotitonProgressed = "MazikiAllagiKladonEidikotitonProgressed";
        public const string StartAntlisiOrganogrammatosApoPublicApiApografis = "StartAntlisiOrganogrammatosApoPublicApiApografis";
        public const string AntlisiOrganogrammatosApoPublicApiApografisProgressed = "AntlisiOrganogrammatosApoPublicApiApografisProgressed";
        /// <summary>
        /// The Progressed partner of this Start carries an extra Maziki prefix:
        /// MazikiAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed.
        /// </summary>
        public const string StartAntlisiErgazomenonGiaAllagiKladonEidikotiton = "StartAntlisiErgazomenonGiaAllagiKladonEidikotiton";
        public const string MazikiAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed = "MazikiAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed";
        /// <summary>
        /// Here the Progressed constant comes before its Start, which is named
        /// StartMazikoYpologismoMisthodosias rather than StartYpologismosMisthodosias.
        /// </summary>
        public const string YpologismosMisthodosiasProgressed = "YpologismosMisthodosiasProgressed";
        public const string StartMazikoYpologismoMisthodosias = "StartMazikoYpologismoMisthodosias";
        public const string StartMazikiApostoliEmailsApodeixisPliromis = "StartMazikiApostoliEmailsApodeixisPliromis";
        public const string MazikiApostoliEmailsApodeixisPliromisProgressed = "MazikiApostoliEmailsApodeixisPliromisProgressed";
        public const string StartApostoliEmailApodeixisPliromisErgazomenou = "StartApostoliEmailApodeixisPliromisErgazomenou";
        public const string ApostoliEmailApodeixisPliromisErgazomenouProgressed = "ApostoliEmailApodeixisPliromisErgazomenouProgressed";
        /// <summary>
        /// Both names of this pair use the YpologismoKatastasisFmy wording, without the "s" of most
        /// other Ypologismos names.
        /// </summary>
        public const string StartYpologismoKatastasisFmy = "StartYpologismoKatastasisFmy";
        public const string YpologismoKatastasisFmyProgressed = "YpologismoKatastasisFmyProgressed";
        public const string StartMazikiApostoliEmailsVevaiosiFmy = "StartMazikiApostoliEmailsVevaiosiFmy";
        public const string MazikiApostoliEmailsVevaiosiFmyProgressed = "MazikiApostoliEmailsVevaiosiFmyProgressed";
        public const string StartGetMergeErgazomenous = "StartGetMergeErgazomenous";
        public const string GetMergeErgazomenousProgressed = "GetMergeErgazomenousProgressed";
        public const string StartEnimerosiSymvaseonErgani = "StartEnimerosiSymvaseonErgani";
        public const string EnimerosiSymvaseonErganiProgressed = "EnimerosiSymvaseonErganiProgressed";
        public const string StartDimiourgiaParametronYpologismou = "StartDimiourgiaParametronYpologismou";
        public const string DimiourgiaParametronYpologismouProgressed = "DimiourgiaParametronYpologismouProgressed";
        public const string StartAntlisiErgazomenonMeTaSostaStoicheia = "StartAntlisiErgazomenonMeTaSostaStoicheia";
        public const string AntlisiErgazomenonMeTaSostaStoicheiaProgressed = "AntlisiErgazomenonMeTaSostaStoicheiaProgressed";
        public const string StartAnathesiProtyponMisthodosias = "StartAnathesiProtyponMisthodosias";
        public const string AnathesiProtyponMisthodosiasProgressed = "AnathesiProtyponMisthodosiasProgressed";
        public const string StartImportArcheioDayk = "StartImportArcheioDayk";
        public const string ImportArcheioDaykProgressed = "ImportArcheioDaykProgressed";        
        /// <summary>
        /// Two Dayk calculation pairs follow, ApoYparxousesMisthodosies and ApoProtypa, each with
        /// its own Start and Progressed names.
        /// </summary>
        public const string StartYpologismosEggrafonDaykApoYparxousesMisthodosies = "StartYpologismosEggrafonDaykApoYparxousesMisthodosies";
        public const string YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed = "YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed";
        public const string StartYpologismosEggrafonDaykApoProtypa = "StartYpologismosEggrafonDaykApoProtypa";
        public const string YpologismosEggrafonDaykApoProtypaProgressed = "YpologismosEggrafonDaykApoProtypaProgressed";

        /// <summary>
        /// The Parousiologiou group that follows has one Start and Progressed pair per part:
        /// OlonTonDedomenon, Ergazomenon, Astheneias, Apergion, Apousion and Yperorion.
        /// </summary>
        public const string StartAntlisiOlonTonDedomenonParousiologiou = "StartAntlisiOlonTonDedomenonParousiologiou";
        public const string AntlisiOlonTonDedomenonParousiologiouProgressed = "AntlisiOlonTonDedomenonParousiologiouProgressed";

        public const string StartAntlisiErgazomenonParousiologiou = "StartAntlisiErgazomenonParousiologiou";
        public const string AntlisiErgazomenonParousiologiouProgressed = "AntlisiErgazomenonParousiologiouProgressed";

        public const string StartAntlisiDedomenonAstheneiasParousiologiou = "StartAntlisiDedomenonAstheneiasParousiologiou";
        public const string AntlisiDedomenonAstheneiasParousiologiouProgressed = "AntlisiDedomenonAstheneiasParousiologiouProgressed";

        public const string StartAntlisiDedomenonApergionParousiologiou = "StartAntlisiDedomenonApergionParousiologiou";
        public const string AntlisiDedomenonApergionParousiologiouProgressed = "AntlisiDedomenonApergionParousiologiouProgressed";

        public const string StartAntlisiDedomenonApousionParousiologiou = "StartAntlisiDedomenonApousionParousiologiou";
        public const string AntlisiDedomenonApousionParousiologiouProgressed = "AntlisiDedomenonApousionParousiologiouProgressed";

        public const string StartAntlisiDedomenonYperorionParousiologiou = "StartAntlisiDedomenonYperorionParousiologiou";
        public const string AntlisiDedomenonYperorionParousiologiouProgressed = "AntlisiDedomenonYperorionParousiologiouProgressed";

        /// <summary>
        /// From here to the end each pair lists the Progressed name first and the Start name
        /// second.
        /// </summary>
        public const string AnaktisiErgazomenonAnadromikouProgressed = "AnaktisiErgazomenonAnadromikouProgressed";
        public const string StartAnaktisiErgazomenonAnadromikou = "StartAnaktisiErgazomenonAnadromikou";

        public const string CreateAnadromikaStoicheiaSynolaProgressed = "CreateAnadromikaStoicheiaSynolaProgressed";
        public const string StartCreateAnadromikaStoicheiaSynola = "StartCreateAnadromikaStoicheiaSynola";

        public const string YpologismosAnadromikonProgressed = "YpologismosAnadromikonProgressed";
        public const string StartYpologismosAnadromikon = "StartYpologismosAnadromikon";

        public const string EnimerosiOlonTonOsykProgressed = "EnimerosiOlonTonOsykProgressed";
        public const string StartEnimerosiOlonTonOsyk = "StartEnimerosiOlonTonOsyk";

        public const string EnimerosiProtypaStoixeiaProgressed = "EnimerosiProtypaStoixeiaProgressed";
        public const string StartEnimerosiProtypaStoixeia = "StartEnimerosiProtypaStoixeia";

        /// <summary>
        /// A new operation added here needs both names, with values distinct from every other
        /// constant, or messages of different operations would share one name.
        /// </summary>
        public const string DimiourgiaForonProgressed = "DimiourgiaForonProgressed";
        public const string StartDimiourgiaForon = "StartDimiourgiaForon";
    }
}
