/*
 * Wraps a shift dto, together with its schedule detail, in properties a form can bind to. Duration
 * is shown as formatted text, and start and end are DateTimes on a fixed base date. Each weekday
 * appears as a boolean for one flag. Every setter writes straight to Dto, which holds all the
 * state; the end time is never stored, only derived from start plus Lepta minutes.
 */
using System;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public class VardiaOrariouVm
{
    /// <summary>
    /// This fixed anchor date turns the dto's TimeSpan start into a DateTime, and subtracting it
    /// turns a DateTime back into a TimeSpan.
    /// </summary>
    public static readonly DateTime defaultDate = new DateTime(1900, 1, 1);
    /// <summary>
    /// Generated per instance, not taken from the dto, so two view models over the same dto get
    /// different ids.
    /// </summary>
    public Guid UniqueId { get; } = Guid.NewGuid();

    public VardiaOrariouVm(OrarioVardiaDto vardiaOrariouDto, OrarioDetailDto orarioDetailDto)
    {
        Dto = vardiaOrariouDto;
        OrarioDto = orarioDetailDto;
    }

    public OrarioDetailDto OrarioDto { get; }
    public OrarioVardiaDto Dto { get; }

    public string DiarkeiaPerigrafi
    {
        get => DateTimeHelper.MinutesToTimeFormat(Dto.Lepta, false, uppercaseLabels: true, shortPrintLabels: false);
        // The parsed minute count is narrowed to short when stored in Lepta.
        set => Dto.Lepta = (short)UIUtils.MinutesFromTimeFormat(value);
    }

    public DateTime? OraEnarxisDateTime
    {
        // For example, an OraEnarxis of 08:30 reads as 1900-01-01 08:30; a null start reads as
        // null.
        get => Dto.OraEnarxis.HasValue ? defaultDate.Add(Dto.OraEnarxis.Value) : null;
        // A value on a later date keeps the extra days, e.g. 1900-01-02 08:00 stores 1.08:00.
        set => Dto.OraEnarxis = value.HasValue ? value.Value - defaultDate : null;
    }

    public DateTime? OraLixisDateTime
    {
        // The end is computed, e.g. start 08:30 with Lepta 480 gives 16:30; with no start it is
        // null even if Lepta is set.
        get => Dto.OraEnarxis.HasValue ? defaultDate.Add(Dto.OraEnarxis.Value).AddMinutes(Dto.Lepta) : null;
        // Stores end minus start as whole minutes, e.g. 16:30 − 08:30 = 480; a null value or
        // missing start sets 0, and an end before the start gives a negative count.
        set => Dto.Lepta = value.HasValue && OraEnarxisDateTime.HasValue ? (short)(value.Value - OraEnarxisDateTime.Value).TotalMinutes : (short)0;
    }

    public bool SynoloChronou => Dto.SynoloChronou;

    /// <summary>
    /// Each weekday property reads its flag with Has, and on set assigns TurnOn or TurnOff of that
    /// flag back to ImeresEvdomadas.
    /// </summary>
    public bool Deutera
    {
        get => Dto.ImeresEvdomadas.Has(ImeresEvdomadas.Deftera);
        set => Dto.ImeresEvdomadas = value ? Dto.ImeresEvdomadas.TurnOn(ImeresEvdomadas.Deftera) : Dto.ImeresEvdomadas.TurnOff(ImeresEvdomadas.Deftera);
    }
    public bool Triti
    {
        get => Dto.ImeresEvdomadas.Has(ImeresEvdomadas.Triti);
        set => Dto.ImeresEvdomadas = value ? Dto.ImeresEvdomadas.TurnOn(ImeresEvdomadas.Triti) : Dto.ImeresEvdomadas.TurnOff(ImeresEvdomadas.Triti);
    }
    public bool Tetarti
    {
        get => Dto.ImeresEvdomadas.Has(ImeresEvdomadas.Tetarti);
        set => Dto.ImeresEvdomadas = value ? Dto.ImeresEvdomadas.TurnOn(ImeresEvdomadas.Tetarti) : Dto.ImeresEvdomadas.TurnOff(ImeresEvdomadas.Tetarti);
    }
    public bool Pempti
    {
        get => Dto.ImeresEvdomadas.Has(ImeresEvdomadas.Pempti);
        set => Dto.ImeresEvdomadas = value ? Dto.ImeresEvdomadas.TurnOn(ImeresEvdomadas.Pempti) : Dto.ImeresEvdomadas.TurnOff(ImeresEvdomadas.Pempti);
    }
    public bool Paraskevi
    {
        get => Dto.ImeresEvdomadas.Has(ImeresEvdomadas.Paraskevi);
        set => Dto.ImeresEvdomadas = value ? Dto.ImeresEvdomadas.TurnOn(ImeresEvdomadas.Paraskevi) : Dto.ImeresEvdomadas.TurnOff(ImeresEvdomadas.Paraskevi);
    }
    public bool Savvato
    {
        get => Dto.ImeresEvdomadas.Has(ImeresEvdomadas.Savvato);
        set => Dto.ImeresEvdomadas = value ? Dto.ImeresEvdomadas.TurnOn(ImeresEvdomadas.Savvato) : Dto.ImeresEvdomadas.TurnOff(ImeresEvdomadas.Savvato);
    }
    public bool Kyriaki
    {
        get => Dto.ImeresEvdomadas.Has(ImeresEvdomadas.Kyriaki);
        set => Dto.ImeresEvdomadas = value ? Dto.ImeresEvdomadas.TurnOn(ImeresEvdomadas.Kyriaki) : Dto.ImeresEvdomadas.TurnOff(ImeresEvdomadas.Kyriaki);
    }
}
