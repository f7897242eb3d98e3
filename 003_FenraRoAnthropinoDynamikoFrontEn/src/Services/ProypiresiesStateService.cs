/*
 * Keeps the client-side state for one employee's ErgazomenosProypiresiaDto rows: the paged list,
 * the lists derived from it and its totals, the add/edit dialog model and the dialog flags.
 * Initialize must run first, because it builds the SubsetRequest and loads the
 * AitiologiesProipiresiasList that OpenModal filters. Saves and deletes go through
 * ProipiresiaHttpService. After each one the service reloads the page, recalculates with
 * CalcRelatedItems and then raises OnProipiresiesChange, OnYpologismosChange and OnStateChanged so
 * the owning components can refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Options;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using Serialization = Newtonsoft.Json.Serialization;
using Telerik.DataSource.Extensions;
using Telerik.DataSource;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System.ComponentModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
public class ProypiresiesStateService
{

    public readonly ProipiresiaHttpService ProipiresiaHttpService;
    public readonly MonadaHttpService MonadaHttpService;
    public readonly AitiologiaProypiresiasHttpService AitiologiaProypiresiasHttpService;
    /// <summary>
    /// Backing field for TeleutaiaEnergiSymvasi; assign through the property so the derived day
    /// values stay in step.
    /// </summary>
    private SymvasiMeStoicheiaDto teleutaiaEnergiSymvasi;

    public SubsetRequest SubsetRequest { get; set; }
    public bool IsLoading { get; private set; }
    public Subset<ErgazomenosProypiresiaDto> ProipiresiesSubset { get; set; }
    public List<AitiologiaProypiresiasDto> AitiologiesProipiresiasList { get; set; }
    public DateTime ImerominiaYpologismou { get; set; }
    public DateTime ImerominiaDiorismouAnalipsis { get; set; }

    public EventCallback<SynolaProipiresionDto> OnProipiresiesChange { get; set; }
    public EventCallback OnYpologismosChange { get; set; }
    public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }
    public EventCallback OnStateChanged { get; set; }

    public int ErgazomenosId { get; set; }
    /// <summary>
    /// Setting the contract also recalculates ImeresErgasiasMeVasiToEidosSymvasis and
    /// MaxSynoloImeronIdiotikou. With no contract the day count falls back to 25, which gives 12 *
    /// 7 * 25 = 2100, the same as the property initializers. A contract with 30 days gives 2520.
    /// </summary>
    public SymvasiMeStoicheiaDto TeleutaiaEnergiSymvasi
    {
        get => teleutaiaEnergiSymvasi;
        set
        {
            teleutaiaEnergiSymvasi = value;
            if (null != teleutaiaEnergiSymvasi)
            {
                ImeresErgasiasMeVasiToEidosSymvasis = teleutaiaEnergiSymvasi.EidosSymvasisImeresErgasias;
            }
            else
            {
                // Default value
                ImeresErgasiasMeVasiToEidosSymvasis = 25;
            }
            MaxSynoloImeronIdiotikou = 12 * 7 * ImeresErgasiasMeVasiToEidosSymvasis;
        }
    }
    public List<ErgazomenosProypiresiaDto> MetrithisesProipiresiesList { get; set; }
    public List<ErgazomenosProypiresiaDto> MiProsmetrithisesProipiresiesList { get; set; }
    public SynolaProipiresionDto SynolaProipiresion { get; set; }
    public int ImeresErgasiasMeVasiToEidosSymvasis { get; set; } = 25;
    public int MaxSynoloImeronIdiotikou { get; set; } = 2100;
    public bool IsAddModalOpen { get; set; }
    public bool IsEidosSymvasisMatch { get; set; }
    public bool IsImeresErgasiasMatch { get; set; }
    public int MetrithisaIdiotikouTomea { get; set; }
    public List<Pair<int, string>> EidiProypiresias { get; set; }
    public List<Pair<int, string>> EidiApascholisis { get; set; }
    public List<Pair<int, string>> ProelefsisProypiresias { get; set; }
    public List<Pair<int, string>> ProelefsisDiastimatos { get; set; }
    public List<EidosMonadasDto> EidiMonadas { get; set; }
    public List<AitiologiaProypiresiasDto> AitiologiesProipiresiasDropdown { get; set; }

    public ErgazomenosProypresiaViewModel toAddDto { get; set; }
    public int? IdToDelete { get; set; }
    public bool IsYpologismosModalOpen { get; set; }
    public bool IsYpologismosMeAllagiStisMeresErgasiasModalOpen { get; set; }


    /// <summary>
    /// The contract is assigned through its property so its setter runs. When no date is passed,
    /// ImerominiaDiorismouAnalipsis takes the current local time.
    /// </summary>
    public ProypiresiesStateService(
        ProipiresiaHttpService proipiresiaHttpService,
        MonadaHttpService monadaHttpService,
        AitiologiaProypiresiasHttpService aitiologiaProypiresiasHttpService,
        int ergazomenosId,
        SymvasiMeStoicheiaDto teleutaiaEnergiSymvasi,
        DateTime imerominiaYpologismou,
        DateTime? imerominiaDiorismouAnalipsis,
        EventCallback<SynolaProipiresionDto> onProipiresiesChange,
        EventCallback onYpologismosChange,
        EventCallback<List<ErgazomenosEggrafoListDto>> onEggrafaErgazomenouChange
    )
    {
        ProipiresiaHttpService = proipiresiaHttpService;
        MonadaHttpService = monadaHttpService;
        AitiologiaProypiresiasHttpService = aitiologiaProypiresiasHttpService;
        ErgazomenosId = ergazomenosId;
        TeleutaiaEnergiSymvasi = teleutaiaEnergiSymvasi;
        ImerominiaYpologismou = imerominiaYpologismou;
        ImerominiaDiorismouAnalipsis = imerominiaDiorismouAnalipsis.HasValue ? imerominiaDiorismouAnalipsis.Value : DateTime.Now;
        OnProipiresiesChange = onProipiresiesChange;
        OnYpologismosChange = onYpologismosChange;
        OnEggrafaErgazomenouChange = onEggrafaErgazomenouChange;
    }

    /// <summary>
    /// Requests the first 100 rows, filtered to this employee and sorted on IschysApo.
    /// CalcRelatedItems is not called here, so the split lists and totals stay unset until the
    /// caller runs it or a save or delete does.
    /// </summary>
    public async Task Initialize()
    {
        SubsetRequest = new SubsetRequest
        {
            StartIndex = 0,
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>()
        };
        SubsetRequest.Filters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));
        SubsetRequest.Sorts.Add(new PropertySort("IschysApo", true));

        await LoadSubsetProypiresies();
        AitiologiesProipiresiasList = await AitiologiaProypiresiasHttpService.GetListCached();
        EidiMonadas = await MonadaHttpService.GetEidiMonadasCachedAsync();
        _fillEnumLists();
    }
    /// <summary>
    /// IsLoading is true only while the request is awaited. If the call throws, it stays true.
    /// </summary>
    public async Task LoadSubsetProypiresies()
    {
        IsLoading = true;
        ProipiresiesSubset = await ProipiresiaHttpService.GetListSubset(SubsetRequest);

        IsLoading = false;
    }

    /// <summary>
    /// An Id above zero means an existing row to update.
    /// </summary>
    public async Task OnSaveClicked()
    {
        if (toAddDto.Model.Id > 0)
        {
            await ProipiresiaHttpService.Update(toAddDto.Model);
        }
        else
        {
            // The Id returned by Create is copied back, so saving the same model again updates it
            // instead of creating a duplicate.
            var result = await ProipiresiaHttpService.Create(toAddDto.Model);
            toAddDto.Model.Id = result.Id;
        }

        IsEidosSymvasisMatch = toAddDto.Model?.EidosApascholisis == TeleutaiaEnergiSymvasi?.EidosApascholisis;
        IsImeresErgasiasMatch = toAddDto.Model?.ImeresErgasias == ImeresErgasiasMeVasiToEidosSymvasis;

        // Reloads before the callbacks fire, so OnProipiresiesChange receives totals that include
        // this save.
        await _loadDataAndCalculate();

        await OnProipiresiesChange.InvokeAsync(SynolaProipiresion);
        
        await OnYpologismosChange.InvokeAsync();
        await OnStateChanged.InvokeAsync();
    }

    /// <summary>
    /// The defaults set here are used only for a new row. An existing proipiresia replaces Model
    /// outright, which discards them and skips _autoFillOres. Any eidosProypiresias other than
    /// Thetiki gets the Arnitiki reasons in the dropdown, so AitiologiesProipiresiasList must
    /// already be loaded.
    /// </summary>
    public void OpenModal(ErgazomenosProypiresiaDto proipiresia, EidosProypiresias eidosProypiresias)
    {
        toAddDto = new ErgazomenosProypresiaViewModel();
        toAddDto.Model.ErgazomenosId = ErgazomenosId;
        toAddDto.Model.ImeresErgasias = 30;
        toAddDto.Model.Pragmatika = true;
        toAddDto.Model.EidosApascholisis = TeleutaiaEnergiSymvasi?.EidosApascholisis ?? EidosApascholisis.EpiXronou;
        toAddDto.Model.ImeresErgasias = ImeresErgasiasMeVasiToEidosSymvasis;
        if (proipiresia != null)
        {
            toAddDto.Model = proipiresia;
        }
        else
        {
            toAddDto.Model.EidosProypiresias = eidosProypiresias;
            _autoFillOres();
        }

        if (eidosProypiresias == EidosProypiresias.Thetiki)
        {
            AitiologiesProipiresiasDropdown = AitiologiesProipiresiasList.Where(x => x.EidosProypiresias == EidosProypiresias.Thetiki).ToList();
        }
        else
        {
            AitiologiesProipiresiasDropdown = AitiologiesProipiresiasList.Where(x => x.EidosProypiresias == EidosProypiresias.Arnitiki).ToList();
        }

        IsAddModalOpen = true;
        IsEidosSymvasisMatch = toAddDto.Model.EidosApascholisis == TeleutaiaEnergiSymvasi?.EidosApascholisis;
        IsImeresErgasiasMatch = toAddDto.Model?.ImeresErgasias == ImeresErgasiasMeVasiToEidosSymvasis;
        OnStateChanged.InvokeAsync();
    }

    /// <summary>
    /// IdToDelete must be set before this call. It is cleared and OnStateChanged is raised whether
    /// or not a delete took place.
    /// </summary>
    public async Task Delete()
    {
        if (IdToDelete != null)
        {
            await ProipiresiaHttpService.Delete(IdToDelete.Value);
            await _loadDataAndCalculate();

            await OnProipiresiesChange.InvokeAsync(SynolaProipiresion);
            
            await OnYpologismosChange.InvokeAsync();
        }
        IdToDelete = null;
        await OnStateChanged.InvokeAsync();
    }
    private async Task _loadDataAndCalculate()
    {
        await LoadSubsetProypiresies();
        CalcRelatedItems();
    }
    /// <summary>
    /// Works only on the loaded page of up to 100 rows. It splits the rows into Thetiki and
    /// Arnitiki lists and computes the totals from both dates. It also sums SynoloImeron over the
    /// Thetiki rows whose origin is Idiotikou.
    /// </summary>
    public void CalcRelatedItems()
    {
        MetrithisesProipiresiesList = ProipiresiesSubset?.Data.Where(p => p.EidosProypiresias == EidosProypiresias.Thetiki).ToList();
        MiProsmetrithisesProipiresiesList = ProipiresiesSubset?.Data.Where(p => p.EidosProypiresias == EidosProypiresias.Arnitiki).ToList();
        SynolaProipiresion = ProipiresiesSubset?.Data.ToList().CalcSynolaProipiresion(ImerominiaYpologismou, ImerominiaDiorismouAnalipsis);
        MetrithisaIdiotikouTomea = MetrithisesProipiresiesList.Where(p => p.ProelefsiProypiresias == ProelefsiProypiresias.Idiotikou)
                                                              .Sum(p => p.SynoloImeron);
    }
    /// <summary>
    /// EpiXronou gets 8 hours before and 4 after; every other EidosApascholisis gets 4 and 8.
    /// </summary>
    private void _autoFillOres()
    {
        if (toAddDto.Model.EidosApascholisis == EidosApascholisis.EpiXronou)
        {
            toAddDto.Model.OresApascholisisPrin = 8;
            toAddDto.Model.OresApascholisisMeta = 4;
        }
        else
        {
            toAddDto.Model.OresApascholisisPrin = 4;
            toAddDto.Model.OresApascholisisMeta = 8;
        }
    }

    /// <summary>
    /// Recomputes only the totals from rows already loaded. It does not reload, re-split the lists
    /// or raise any callback.
    /// </summary>
    public void OnImerominiaYpologismouChanged()
    {
        Console.WriteLine("OnImerominiaYpologismouChanged");
        if (ProipiresiesSubset != null)
            SynolaProipiresion = ProipiresiesSubset.Data.ToList().CalcSynolaProipiresion(ImerominiaYpologismou, ImerominiaDiorismouAnalipsis);
    }

    /// <summary>
    /// Runs only when both Apo and Eos are set, and stores the ApoEosSeImeres result for that range
    /// plus one.
    /// </summary>
    public void OnCalcDateClicked()
    {
        if (toAddDto.Model.Apo is not null && toAddDto.Model.Eos is not null)
            toAddDto.Model.SynoloImeron = toAddDto.Model.Apo.Value.ApoEosSeImeres(toAddDto.Model.Eos.Value, toAddDto.Model.ImeresErgasias) + 1;
    }

    public void OnCalcDateWithEidosClicked()
    {
        // Clears the previous preview before the dialog opens.
        toAddDto.ConvertedEti = toAddDto.ConvertedMines = toAddDto.ConvertedImeres = 0;
        IsYpologismosModalOpen = true;
        OnStateChanged.InvokeAsync();
    }

    public void OnCalcDateWithAllesImeresErgasiasClicked()
    {
        toAddDto.ConvertedEti = toAddDto.ConvertedMines = toAddDto.ConvertedImeres = 0;
        IsYpologismosMeAllagiStisMeresErgasiasModalOpen = true;
        OnStateChanged.InvokeAsync();
    }

    /// <summary>
    /// Scales SynoloImeron by OresApascholisisPrin / OresApascholisisMeta; for example, 8 and 4
    /// hours with 100 days give 200. Without preview, the value is rounded with halves away from
    /// zero and the contract's EidosApascholisis (EpiXronou if there is none) is set before saving.
    /// With preview, the value is truncated to int and split into years, months and days using the
    /// model's ImeresErgasias, and nothing is saved. Nothing happens when SynoloImeron is zero or
    /// negative.
    /// </summary>
    public async Task OnCalcClicked(bool hasPreview = false)
    {
        var imeresApoEos = toAddDto.Model.SynoloImeron;
        if (imeresApoEos > 0)
        {
            var odxeSimeron = toAddDto.Model.OresApascholisisPrin / toAddDto.Model.OresApascholisisMeta * imeresApoEos;
            if (!hasPreview)
            {
                toAddDto.Model.SynoloImeron = Convert.ToInt32(Math.Round(odxeSimeron, 0, MidpointRounding.AwayFromZero));
                toAddDto.Model.EidosApascholisis = TeleutaiaEnergiSymvasi?.EidosApascholisis ?? EidosApascholisis.EpiXronou;
                await OnSaveClicked();
            }
            else
            {
                toAddDto.ConvertedEti = ((int)odxeSimeron).TmimaEti(toAddDto.Model.ImeresErgasias);
                toAddDto.ConvertedMines = ((int)odxeSimeron).TmimaMines(toAddDto.Model.ImeresErgasias);
                toAddDto.ConvertedImeres = ((int)odxeSimeron).TmimaImeres(toAddDto.Model.ImeresErgasias);
            }
        }
    }

    /// <summary>
    /// Saves only if at least one converted part is nonzero. It rebuilds SynoloImeron from years,
    /// months and days with the model's ImeresErgasias, then clears only IsYpologismosModalOpen.
    /// </summary>
    public async Task OnSaveConvertClicked()
    {
        if (toAddDto.ConvertedEti != 0 || toAddDto.ConvertedMines != 0 || toAddDto.ConvertedImeres != 0)
        {
            toAddDto.Model.SynoloImeron = DiastimaMisthologiouExtensions.CalcSynoloImeron(toAddDto.ConvertedEti, toAddDto.ConvertedMines, toAddDto.ConvertedImeres, toAddDto.Model.ImeresErgasias);
            await OnSaveClicked();
            IsYpologismosModalOpen = false;
        }
    }

    /// <summary>
    /// Resets the request to the same paging as Initialize but without the employee filter or sort,
    /// and drops the loaded rows and reasons.
    /// </summary>
    public void Dispose()
    {
        SubsetRequest = new SubsetRequest
        {
            StartIndex = 0,
            Length = 100,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>()
        };
        ProipiresiesSubset = null;
        AitiologiesProipiresiasList = null;
    }

    /// <summary>
    /// Builds the pair lists for the four enums through EnumHelper.GetDescriptionsList.
    /// </summary>
    private void _fillEnumLists()
    {
        EidiProypiresias = EnumHelper.GetDescriptionsList<EidosProypiresias>();
        EidiApascholisis = EnumHelper.GetDescriptionsList<EidosApascholisis>();
        ProelefsisProypiresias = EnumHelper.GetDescriptionsList<ProelefsiProypiresias>();
        ProelefsisDiastimatos = EnumHelper.GetDescriptionsList<ProelefsiDiastimatos>();
    }
}
