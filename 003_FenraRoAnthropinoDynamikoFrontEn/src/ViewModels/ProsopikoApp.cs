/*
 * View models for leave-request intervals and for entering length of service. DiastimaAdeiasBaseVm
 * wraps an interval DTO: it sends start and end changes through SetApo and SetEos, looks up the
 * selected leave type in a list of available types, and derives hour figures. DiastimaAdeiasVm
 * keeps a concrete DTO in DtoDa and wraps each of its cancellation intervals in a base view model.
 * ErgazomenosProypresiaViewModel shows a total day count as years, months and days, and recomputes
 * the total whenever one of these parts is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public class DiastimaAdeiasBaseVm
{
    /// <summary>
    /// Stays null until assigned, so members that read Dto throw NullReferenceException before
    /// then.
    /// </summary>
    public virtual AitisiAdeiasDiastimaBaseDto Dto { get; set; } = null;

    /// <summary>
    /// Uses the resolved type's description when there is one, otherwise the description stored on
    /// the DTO.
    /// </summary>
    public string EidosAdeiasPerigrafi => EidosAdeias == null ? Dto?.EidosAdeiasPerigrafi : EidosAdeias.Perigrafi;

    public EidosAdeiasDto EidosAdeias { get; set; }

    public List<EidosAdeiasDto> DiathesimaEidiAdeias { get; set; }

    /// <summary>
    /// Shown for an unsaved interval (Id 0) or when the stored type was found among the available
    /// types.
    /// </summary>
    public bool ShowDropDownEidosAdeias => (Dto.Id == 0) || (EidosAdeias != null);

    public bool IsSelected { get; set; }

    public Guid UniqueId { get; set; }

    public DateTime Apo
    {
        get { return Dto.Apo; }
        set
        {
            Dto.SetApo(value);

            // Keeps the end from falling before the start: with the end on the 3rd, setting the
            // start to the 5th moves the end to the 5th as well. The Eos setter makes no such
            // check.
            if (Eos < value)
            {
                Dto.SetEos(value);
            }
        }
    }

    public DateTime Eos
    {
        get { return Dto.GetEos(); }
        set { Dto.SetEos(value); }
    }

    public TimeSpan OraEnarxis => Apo.TimeOfDay;

    public TimeSpan OraLixis => Eos.TimeOfDay;

    public string OraEnarxisString => Apo.ToString("HH:mm");

    public string OraLixisString => Eos.ToString("HH:mm");

    public int? EidosAdeiasId
    {
        get { return Dto.EidosAdeiasId; }
        set
        {
            // A null id is stored as 0, but null is still passed on, which clears EidosAdeias.
            Dto.EidosAdeiasId = value ?? 0;
            OnEidosAdeiasChanged(value);
        }
    }

    public bool Oligoori
    {
        get { return Dto.Oligoori; }
        // Forced to false only when the selected type forbids hourly leave; when no type is
        // selected, the comparison is false and the value is kept.
        set { if (EidosAdeias?.EpitrepeteOriaia == false) value = false; Dto.Oligoori = value; }
    }

    public decimal KatharesImeres => Dto.KatharesImeres;

    public double KatharesOres
    {
        get
        {
            // Equal clock times at both ends give 0 hours, even when the dates differ.
            if (Apo.Hour == Eos.Hour && Apo.Minute == Eos.Minute)
                return 0;

            // Example: 09:00 to 13:30 on one day with net days above zero gives 4.5; with zero net
            // days the result is 0.
            if (Dto.KatharesImeres > 0)
                return Dto.GetEos().Subtract(Dto.GetApo()).TotalHours;

            return 0;
        }
    }

    public bool IsKatharesImeresLoading { get; set; }

    public bool Anaklisi
    {
        get { return Dto.Anaklisi; }
        set { Dto.Anaklisi = value; }
    }

    //Methodi poy triggerarei stin allagi opoioudipote periodou mesa sto component
    public void OnTimeValueChanged(string timeValue, string property)
    {
        // TimeSpan.Parse throws on text it cannot read, such as an empty string. Both times are
        // placed on the start's date, so setting OraLixis moves the end onto that day. This path
        // calls the DTO directly and skips the end-before-start check in the Apo setter.
        var parsedTime = TimeSpan.Parse(timeValue);
        var dateWithoutTime = new DateTime(Dto.Apo.Year, Dto.Apo.Month, Dto.Apo.Day, 0, 0, 0);
        
        switch (property)
        {
            case "OraEnarxis":
                Dto.SetApo(dateWithoutTime.Add(parsedTime));
                break;

            case "OraLixis":
                Dto.SetEos(dateWithoutTime.Add(parsedTime));
                break;
            default:
                // Any property name other than these two throws.
                throw new NotImplementedException();
        }
    }

    public void OnEidosAdeiasChanged(int? eidosAdeiasId)
    {
        // Finds the id in the available types; a missing list or no matching id gives null.
        EidosAdeias = eidosAdeiasId.HasValue ?
            DiathesimaEidiAdeias?.FirstOrDefault(e => e.Id == eidosAdeiasId) :
            null;

        // Every change of type resets the hourly flag.
        Oligoori = false;
    }

    public override string ToString()
    {
        // The explicit cast throws InvalidCastException if the DTO does not implement
        // IDiastimaAdeias.
        return ((IDiastimaAdeias)Dto).GetDescription(EidosAdeiasPerigrafi);
    }

    public DiastimaAdeiasBaseVm()
    {
    }

    public DiastimaAdeiasBaseVm(AitisiAdeiasDiastimaBaseDto dto, IEnumerable<EidosAdeiasDto> eidiAdeias)
    {
        Dto = dto;

        // Dto must already be set, because the lookup below reads EidosAdeiasId from it.
        DiathesimaEidiAdeias = eidiAdeias?.ToList();
        if (DiathesimaEidiAdeias != null)
        {
            EidosAdeias = DiathesimaEidiAdeias.FirstOrDefault(e => e.Id == EidosAdeiasId);
        }

        UniqueId = Guid.NewGuid();
    }
}

public class DiastimaAdeiasVm : DiastimaAdeiasBaseVm
{
    public override AitisiAdeiasDiastimaBaseDto Dto
    {
        get { return DtoDa; }
        // Assigning Dto throws, so the DTO has to be set through DtoDa.
        set { throw new NotImplementedException(); }
    }

    public AitisiAdeiasDiastimaDto DtoDa { get; set; }

    public List<DiastimaAdeiasBaseVm> Anakliseis { get; set; }

    public DiastimaAdeiasVm() : base()
    {
        // A new interval starts and ends at today's midnight, with zero duration and not hourly.
        DtoDa = new()
        {
            Apo = DateTime.Now.Date,
            Eos = DateTime.Now.Date,
            Diarkeia = 0,
            Oligoori = false
        };
        UniqueId = Guid.NewGuid();
    }

    public DiastimaAdeiasVm(AitisiAdeiasDiastimaDto dto, IEnumerable<EidosAdeiasDto> eidiAdeias)
    {
        // Assigned first so that the EidosAdeiasId lookup below reads this DTO.
        DtoDa = dto;
        DiathesimaEidiAdeias = eidiAdeias?.ToList();
        if (DiathesimaEidiAdeias != null)
        {
            EidosAdeias = DiathesimaEidiAdeias.FirstOrDefault(e => e.Id == EidosAdeiasId);
        }

        UniqueId = Guid.NewGuid();

        // A null cancellation list becomes an empty list, and each cancellation gets the same
        // available types.
        Anakliseis = dto.Anakliseis?.Select(a => new DiastimaAdeiasBaseVm(a, eidiAdeias))?.ToList() ?? new List<DiastimaAdeiasBaseVm>();
    }

    public DiastimaAdeiasVm Copy()
    {
        // Id 0 makes the copy count as new for ShowDropDownEidosAdeias. Anakliseis is not set on
        // the new DTO.
        var aitisiAdeiasDiastimaDto = new AitisiAdeiasDiastimaDto
        {
            Id = 0,
            AitisiAdeiasId = Dto.AitisiAdeiasId,
            EidosAdeiasId = Dto.EidosAdeiasId,
            Apo = Dto.Apo,
            Eos = Dto.Eos,
            Diarkeia = Dto.Diarkeia,
            Anaklisi = Dto.Anaklisi,
            Oligoori = Dto.Oligoori
        };

        return new DiastimaAdeiasVm(aitisiAdeiasDiastimaDto, DiathesimaEidiAdeias);
    }
}

public class ErgazomenosProypresiaViewModel
{
    public ProelefsiProypiresias ProelefsiProypiresias
    {
        // A null source is shown as the enum's default value.
        get { return Model.ProelefsiProypiresias ?? default; }
        set { Model.ProelefsiProypiresias = value; }
    }

    public int ConvertedEti { get; set; }
    public int ConvertedMines { get; set; }
    public int ConvertedImeres { get; set; }

    public int Eti
    {
        get { return Model.SynoloImeron.TmimaEti(Model.ImeresErgasias); }
        // Each setter rebuilds the total from the new part plus the other two parts, which are
        // first read back from the current total using ImeresErgasias.
        set { Model.SynoloImeron = DiastimaMisthologiouExtensions.CalcSynoloImeron(value, Mines, Imeres, Model.ImeresErgasias); }
    }

    public int Mines
    {
        get { return Model.SynoloImeron.TmimaMines(Model.ImeresErgasias); }
        set { Model.SynoloImeron = DiastimaMisthologiouExtensions.CalcSynoloImeron(Eti, value, Imeres, Model.ImeresErgasias); }
    }

    public int Imeres
    {
        get { return Model.SynoloImeron.TmimaImeres(Model.ImeresErgasias); }
        set { Model.SynoloImeron = DiastimaMisthologiouExtensions.CalcSynoloImeron(Eti, Mines, value, Model.ImeresErgasias); }
    }

    public ErgazomenosProypiresiaDto Model { get; set; } = new();
}
