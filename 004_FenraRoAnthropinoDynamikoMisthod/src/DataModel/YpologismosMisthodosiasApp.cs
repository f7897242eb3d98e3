/*
 * Data shapes with no logic: one per-person record with yearly statistics, plus entry rows that
 * can be grouped by Etos and Minas. The grouped type holds both a full Items list and a separate
 * FirstItem, and the two are set independently, so this code does not keep FirstItem equal to
 * Items[0]. The entry types derive from Entity<int>, while DaykErgazomenosDto derives from
 * EntityDto<int>.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

#region ErgazomenosDaykPropertiesDto
public class DaykErgazomenosDto : EntityDto<int>
{
        /// <summary>
        /// Defaults to DateTime.Now at construction, time of day included, so a new instance never
        /// holds DateTime.MinValue here.
        /// </summary>
        public DateTime ImniaDiakopisMisthodosias { get; set; }= DateTime.Now;

        public string? IBAN { get; set; }

        public decimal PosostoTeleftaiouEXY { get; set; }

        public DateTime? ImniaChorigisisTeleftaiouEXY { get; set; }

        public int ErgazomenosId { get; set; }

        public string? ErgazomenosOnoma { get; set; }

        public string? ErgazomenosEponimo { get; set; }

        public string? ErgazomenosAfm { get; set; }

        /// <summary>
        /// Starts empty but is nullable. StatistikaMisthodosionAnaEtos below has no initialiser and
        /// stays null unless set.
        /// </summary>
        public List<int>? EidiMisthodosiasErgazomenou { get; set; } = new();

        public List<StatistikaMisthodosion>? StatistikaMisthodosionAnaEtos { get; set; }
}

public class StatistikaMisthodosion
{
        public int Etos { get; set; }

        public string? EidosMisthodosias { get; set; }

        /// <summary>
        /// A string rather than a number, so a count must be parsed before any arithmetic.
        /// </summary>
        public string? Plithos { get; set; }
}
#endregion

#region YpologismosMisthodosiasDaykEggrafiGroupedDto

#region YpologismosMisthodosiaDaykEggrafiGroupedDto

public class DaykErgazomenosEggrafiGroupedDto : Entity<int>
{
        public int Etos { get; set; }

        public int Minas { get; set; }

        /// <summary>
        /// A single string, while each entry keeps its own Pigi enum. Any joining of entry values
        /// into this string happens outside this class.
        /// </summary>
        public string? PigesEggrafon { get; set; }

        public DaykErgazomenosEggrafiDto? FirstItem { get; set; }

        public List<DaykErgazomenosEggrafiDto>? Items { get; set; }
}
#endregion

#region YpologismosMisthodosiasErgazomenouEggrafiDaykDto
public class DaykErgazomenosEggrafiDto:Entity<int>
{
        public bool PaeiDayk { get; set; }

        public DaykErgazomenosEggrafesPigi Pigi { get; set; }

        public int Etos { get; set; }

        public int Minas { get; set; }

        public decimal KiriaSintaxiApodoxes { get; set; }

        public decimal KiriaSintaxiPosoEisforon { get; set; }

        public decimal MtpyApodoxes { get; set; }

        public decimal MtpyPosoEisforon { get; set; }

        public decimal EpikourikiApodoxes { get; set; }

        public decimal EpikourikiPosoEisforonTaktikon { get; set; }

        public decimal EpikourikiPosoEisforonProsthetonApodoxon { get; set; }

        public decimal PronoiaApodoxes { get; set; }

        public decimal EfapaxPosoEisforon { get; set; }        

        public decimal VasikosMisthos { get; set; }

        public decimal Xronoepidoma { get; set; }

        public int ImeresAsfalisis { get; set; }

        public string? Simeioseis { get; set; }

        /// <summary>
        /// UserEdited and the free-text Sfalmata are plain fields. The class neither clears
        /// Sfalmata nor sets UserEdited when other values change.
        /// </summary>
        public bool UserEdited { get; set; }

        public string? Sfalmata { get; set; }

        public int DaykErgazomenosId { get; set; }
}

#endregion

#endregion
