using System.Globalization;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

/// <summary>
/// One period of a leave request as its forms edit it: the period's DTO (kept in the request's
/// list), its leave type and, for a period of hours, its start and end times.
/// </summary>
public class DiastimaAdeiasVm
{
    public DiastimaAdeiasVm(AitisiAdeiasDiastimaDto dto, List<EidosAdeiasDto> eidiAdeias)
    {
        Dto = dto;
        EidosAdeiasId = dto.EidosAdeiasId == 0 ? null : dto.EidosAdeiasId;
        EidosAdeias = eidiAdeias?.FirstOrDefault(e => e.Id == dto.EidosAdeiasId);
        // A type that is not among those offered is shown as text, not chosen again.
        ShowDropDownEidosAdeias = EidosAdeiasId == null || EidosAdeias != null;
        _eidiAdeias = eidiAdeias;
    }

    private readonly List<EidosAdeiasDto> _eidiAdeias;

    public AitisiAdeiasDiastimaDto Dto { get; }

    /// <summary>
    /// The same DTO, as the request's list of periods holds it.
    /// </summary>
    public AitisiAdeiasDiastimaDto DtoDa => Dto;

    public int? EidosAdeiasId { get; set; }

    public EidosAdeiasDto EidosAdeias { get; set; }

    public bool ShowDropDownEidosAdeias { get; }

    public string EidosAdeiasPerigrafi => Dto.EidosAdeiasPerigrafi;

    /// <summary>
    /// The period's recalls, as its DTO holds them.
    /// </summary>
    public List<AitisiAdeiasDiastimaBaseDto> Anakliseis => Dto.Anakliseis;

    public bool IsKatharesImeresLoading { get; set; }

    public DateTime Apo
    {
        get => Dto.Apo;
        set => Dto.SetApo(value);
    }

    public DateTime Eos
    {
        get => Dto.Eos;
        set => Dto.SetEos(value);
    }

    public bool Oligoori
    {
        get => Dto.Oligoori;
        set => Dto.Oligoori = value;
    }

    public bool Anaklisi
    {
        get => Dto.Anaklisi;
        set => Dto.Anaklisi = value;
    }

    public decimal KatharesImeres => Dto.KatharesImeres;

    /// <summary>
    /// The hours of a period of hours (its duration is kept in minutes).
    /// </summary>
    public decimal KatharesOres => decimal.Divide(Dto.Diarkeia, 60);

    public TimeSpan OraEnarxis => Apo.TimeOfDay;

    public TimeSpan OraLixis => Eos.TimeOfDay;

    public string OraEnarxisString => OraEnarxis.ToString(@"hh\:mm");

    public string OraLixisString => OraLixis.ToString(@"hh\:mm");

    /// <summary>
    /// Sets the start (OraEnarxis) or end (OraLixis) time of the period from "HH:mm".
    /// </summary>
    public void OnTimeValueChanged(string timeValue, string property)
    {
        if (!TimeSpan.TryParseExact(timeValue, @"h\:mm", CultureInfo.InvariantCulture, out var time)) return;
        if (property == nameof(OraEnarxis)) Apo = Apo.Date + time;
        else if (property == nameof(OraLixis)) Eos = Eos.Date + time;
    }

    public DiastimaAdeiasVm Copy() => new(new AitisiAdeiasDiastimaDto(Dto), _eidiAdeias);

    public override string ToString() => Dto.ToString();
}
