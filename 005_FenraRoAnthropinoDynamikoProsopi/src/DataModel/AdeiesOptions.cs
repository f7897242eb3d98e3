/*
 * Holds leave-related settings as plain auto-properties, with no logic or validation. Any value
 * must come from whoever builds or binds it. When unset, the ints read 0, the bools false, and the
 * nullable ids and both template strings null.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
public class AdeiesOptions
{
    public int MaxDiastimaSeMinesPouDexomasteAitiseisAdeion { get; set; }

    public int MaxDiastimaSeImeresPouErgazomenosMporeiNaEpeksergasteiArxeia { get; set; }

    public bool CanAdminsOrGrafeioProsopikouEditEgkekrimenesAdeies { get; set; }

    public bool CanErgazomenoiYpovallounAdeiesSePerasmenesImerominies { get; set; }

    public bool EgkrisiAnarrotikonNaLeitourgounMeTisRythmiseisEgkriseon { get; set; }

    /// <summary>
    /// The property shares its enum type's name, which C# allows; member access resolves from
    /// context.
    /// </summary>
    public TroposLeitourgiasSistimatosEgkriseonAdeion TroposLeitourgiasSistimatosEgkriseonAdeion { get; set; }

    /// <summary>
    /// This is nullable, so null can mark an id that was never supplied, where a plain int would
    /// report 0.
    /// </summary>
    public int? BiblioIdAitiseonAdeion { get; set; }

    public string TemplateThematosProtokollisisAitiseonAdeion { get; set; }

    public bool PairneiProtokolloKataTinEkdosiApofasis { get; set; }

    public int? DiadikasiaIdAitiseonAdeion { get; set; }

    public int? DiadikasiaIdAnarrotikonAdeion { get; set; }

    public int? DiadikasiaIdApofaseonAdeion { get; set; }

    public string TemplateThematosProtokollisisApofaseonAdeion { get; set; }

    public bool TaOriaAdeionErgazomenouMesaStinAitisiAdeiasApeikonizontaiStinImerominiaAitisis { get; set; }

    public bool PeriorismosStousProistamenousYpovolisAitisisAdeiasAnDenExounAnaplirotes { get; set; }
}
