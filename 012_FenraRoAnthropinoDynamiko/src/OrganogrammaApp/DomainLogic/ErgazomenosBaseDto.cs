/*
 * Carries an employee's identity, parents' names, ids and status as plain settable properties and
 * exposes them through IProsopo. The nullable fields may simply be unknown. Katastasi always holds
 * a value, and when left unset it is 0, which names no KatastasiErgazomenou member.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// An employee's personal details, the base of the employee DTOs of every module.
/// </summary>
public class ErgazomenosBaseDto : EntityDto<int>, IProsopo
{
    public string Kodikos { get; set; }
    public string Eponimo { get; set; }
    public string Onoma { get; set; }
    public string OnomaPatros { get; set; }
    public string EponimoPatros { get; set; }
    public string OnomaMitros { get; set; }
    public string EponimoMitros { get; set; }
    public string Afm { get; set; }
    public string Amka { get; set; }
    public string ArithmosTaftotitas { get; set; }
    public int? EidosTaftotitasId { get; set; }
    public Fylo? Fylo { get; set; }
    public DateTime? ImerominiaGennisis { get; set; }
    public KatastasiErgazomenou Katastasi { get; set; }
    public string Scholio { get; set; }

    /// <summary>
    /// Recomputed by GetErgazomenosDescription on every read; with no setter, it is output only.
    /// </summary>
    public string PerigrafiForUI => this.GetErgazomenosDescription();
}
