/*
 * Wraps a worked-time DTO for an edit form and keeps the entry time, exit time and worked-minute
 * count consistent. The exit time is held only in the view model. The constructor derives it from
 * the counting start time plus Dto.DedoulevmenaLepta minutes, or takes it from a lone exit punch.
 * The Eisodos and Exodos setters then write the recomputed minutes back to the DTO. The punch list
 * is kept sorted by time and can be narrowed to the entry–exit window.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public class DedoulevmenoDetailVm
{
	public DedoulevmenoDetailDto Dto { get; set; } = null!;

    private DateTime? _exodos;
    public DedoulevmenoDetailVm(DedoulevmenoDetailDto dto)
	{

		Dto = dto;
		this.FilteredChtypimata = dto.Chtypimata?.OrderBy(c => c.Ora).ToList() ?? new List<TermatikoEggrafiListDto>();

        // Example: a counting start of 08:00 and 450 minutes give an exit of 15:30. Zero or
        // negative minutes, or no counting start, give null.
        _exodos = OraEisodouPouMetraeiStaDedoulevmena is null || Dto.DedoulevmenaLepta <= 0 ? null : this.OraEisodouPouMetraeiStaDedoulevmena.Value.AddMinutes(Dto.DedoulevmenaLepta);
        // This check comes after the derived exit, so the lone punch's time replaces it even when
        // the minutes are positive.
        if (ExeiChtypimaMonoExodou)
        {
            //ean yparxei mono chtypima exodou mas dinetai i ora exodou
            this._exodos = this.FilteredChtypimata.FirstOrDefault()?.Ora;
        }
	}

    public bool ShowOnlyChtypimataEntosProselefsisKaiApochorisis { get; set; } = false;
    
    public string? Sxolio
    {
        get => this.Dto.Sxolio;
        set => this.Dto.Sxolio = value;
    }

    public DateTime? OraEisodouPouMetraeiStaDedoulevmena => this.Dto.GetOraEisodouPouMetraeiStaDedoulevmena(Dto?.LeptaPrinTinOraEnarxisPouMetraneStaDedoulevmena??0);

    public DateTime? Eisodos
    {
        get => Dto.Eisodos;
        set
        {
            Dto.Eisodos = value;
            if (OraEisodouPouMetraeiStaDedoulevmena is not null)
            {
                if (_exodos is not null)
                {
                    // Partial minutes round up: a counting start of 09:00 and an exit of 17:00:30
                    // give 480.5, stored as 481. With no counting start, the minutes are left
                    // unchanged.
                    Dto.DedoulevmenaLepta =
                        (int)Math.Ceiling((_exodos.Value - OraEisodouPouMetraeiStaDedoulevmena.Value).TotalMinutes);
                }
                else
                {
                    Dto.DedoulevmenaLepta = 0;
                }
            }
        }
    }

    /// <summary>
    /// Clearing the exit, or having no counting start, sets the minutes to 0.
    /// </summary>
    public DateTime? Exodos
    {
        get => _exodos;
        set
        {
            _exodos = value;
            if (_exodos is not null)
            {
                if (OraEisodouPouMetraeiStaDedoulevmena is not null)
                {
                    Dto.DedoulevmenaLepta =
                        (int)Math.Ceiling((_exodos.Value - OraEisodouPouMetraeiStaDedoulevmena.Value).TotalMinutes);
                }
                else
                {
                    Dto.DedoulevmenaLepta = 0;
                }
            }
            else
            {
                Dto.DedoulevmenaLepta = 0;
            }
        }
    }
    
    //gia thn periptosi alloy tropoy afora ta orologia alla exei mono exodo pc ayto to kanei time off in lieu
    public bool ExeiChtypimaMonoExodou =>
        FilteredChtypimata?.Count == 1 && FilteredChtypimata.First().EidosEggrafisOras == EidosEggrafisOras.Apochorisi;

    /// <summary>
    /// One day after the start date, keeping its time of day.
    /// </summary>
    public DateTime MaxExodosAllowed => Dto.ImerominiaEnarxisErgasias.AddDays(1);
    public List<TermatikoEggrafiListDto>? FilteredChtypimata { get; set; }

    /// <summary>
    /// Each call with true filters the current list, not the full one, and both bounds are
    /// inclusive. For example, punches at 07:50, 08:05 and 16:10 with entry 08:00 and exit 16:00
    /// leave only 08:05. Passing false rebuilds the full sorted list from the DTO.
    /// </summary>
    public void OnShowOnlyChtypimataEntosProselefsisKaiApochorisisChanged(bool isChecked)
    {
        // Store the real value of the checkbox as opposed to the first click default to `false`
        ShowOnlyChtypimataEntosProselefsisKaiApochorisis = isChecked;
        if (ShowOnlyChtypimataEntosProselefsisKaiApochorisis)
        {
            if (Eisodos is not null)
            {
                this.FilteredChtypimata = FilteredChtypimata?.Where(c => c.Ora >= Eisodos!.Value).ToList();
            }

            if (Exodos is not null)
            {
                this.FilteredChtypimata = FilteredChtypimata?.Where(c => c.Ora <= Exodos!.Value).ToList();
            }
        }
        else
        {
            this.FilteredChtypimata = this.Dto.Chtypimata?.OrderBy(c => c.Ora).ToList() ?? new List<TermatikoEggrafiListDto>();
        }
    }
}
