/*
 * Edits a single Topothetisi record. On load it fills lookup lists, and TopothetisiMode decides
 * the next step: either it builds an employee dropdown, or it picks the newest organogramma
 * version and loads that version's Monada options. Choosing a Monada reloads the vacant Thesi
 * options, and choosing a version reloads the Monada options limited to that version's tree.
 * Saving sends Model as a create or an update and passes the server's result to the parent through
 * OnTopothetisiCreateOrUpdate.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Topothetiseis;

[Layout(typeof(MainLayout))]
public partial class TopothetisiDetail
{
	/// <summary>
	/// The selected Ergodotis read from here supplies the OrganogrammaId that scopes the version
	/// and Monada queries.
	/// </summary>
	[Inject]
	private IOrganogrammaAppStateService appStateSrv { get; set; }

	[Inject] 
	public TopothetisiHttpService TopothetisiHttpService { get; set; }

	[Inject]
	public ThesiHttpService ThesiHttpService { get; set; }

	[Inject]
	public MonadaHttpService MonadaHttpService { get; set; }

	[Inject]
	public OrganogrammaHttpService OrganogrammaHttpService { get; set; }

	[Inject]
	public ErgazomenosHttpService ErgazomenosHttpService { get; set; }

	[Parameter]
	public EventCallback<TopothetisiDto> OnTopothetisiCreateOrUpdate { get; set; }

	[Parameter]
	public TopothetisiDto Model { get; set; } = new();

	[Parameter] 
	public TopothetisiMode TopothetisiMode { get; set; }

	[Parameter] 
	public int? ErgazomenosId { get; set; }

	public bool IsCreateThesiModalOpen { get; set; }
	public bool IsDropDownLoading { get; set; }
	public Subset<MonadaDto> MonadesSubset { get; set; } = new();
	public Subset<ThesiDto> TheseisSubset { get; set; } = new();
	/// <summary>
	/// This has no initializer, so it stays null unless the mode is Ypallilos.
	/// </summary>
	public Subset<ErgazomenosDto> ErgazomenoiSubset { get; set; } 
	public List<Pair<int, string>> ErgazomenoiDropdownList { get; set; } = new();
	public int? OrganogrammaVersionId { get; set; }
	public OrganogrammaVersionDto OrganogrammaVersion { get; set; }
	public List<OrganogrammaVersionDto> Versions { get; set; }
	public OrganogrammaDto Organogramma { get; set; }
	public List<Pair<TroposEpilogis, string>> TropoiEpilogis { get; set; }
	public List<EidosMonadasDto> EidiMonadas { get; set; }

    protected override async Task OnInitializedAsync()
    {
	    // The flag is cleared only after every awaited load below finishes.
	    IsDropDownLoading = true;

	    EidiMonadas  = await MonadaHttpService.GetEidiMonadasCachedAsync();
	    TropoiEpilogis = EnumHelper.GetDescriptionsListEnum<TroposEpilogis>();
	    if (TopothetisiMode == TopothetisiMode.Ypallilos)
	    {
		    // StartIndex 0 with Length 9999 asks for a single page, so any entries past 9999 are
		    // not returned.
		    SubsetRequest request = new()
		    {
			    StartIndex = 0,
			    Length = 9999
		    };
		    ErgazomenoiSubset = await ErgazomenosHttpService.GetSubsetErgazomenos(request);
		    // Each option's value is the Id, and its label joins Eponimo, Onoma and Afm with
		    // spaces.
		    ErgazomenoiDropdownList = ErgazomenoiSubset.Data.Select(x => new Pair<int, string>(x.Id, $"{x.Eponimo} {x.Onoma} {x.Afm}")).ToList();
	    }
	    else
	    {
		    int? organogrammaId = appStateSrv.SelectedErgodotis?.OrganogrammaId;
            // With no selected Ergodotis, 0 is sent as the organogramma id.
            Versions = await OrganogrammaHttpService.GetOrganogrammaVersionsAsync(organogrammaId ?? 0);
            // The version with the latest Apo becomes the default. A null or empty list leaves the
            // id null, and that null still flows into OnOrganogrammaVersionChanged.
            OrganogrammaVersion = Versions?.OrderByDescending(x => x.Apo).FirstOrDefault();
            OrganogrammaVersionId = OrganogrammaVersion?.Id;
            await OnOrganogrammaVersionChanged(OrganogrammaVersionId);
	    }
        IsDropDownLoading = false;
    }

    private async Task OnSaveClicked()
    {
        // Determine if this is a new entity (Id = 0) or an existing one (Id > 0)
        TopothetisiDto updated;
        // An Id above 0 means an update, while 0 or a negative Id means a create.
        if (Model.Id > 0)
        {
            // Update existing record
            updated = await TopothetisiHttpService.Update(Model);
        }
        else
        {
            // Create new record
            updated = await TopothetisiHttpService.Create(Model);
        }

        // A null result leaves Model as it was and does not raise the callback.
        if (updated != null)
        {
            Model = updated;
            await OnTopothetisiCreateOrUpdate.InvokeAsync(Model);
        }
    }

    private async Task OnMonadaChanged(int? monadaId)
    {
	    Model.MonadaId = monadaId;
	    // The Thesi is cleared because the earlier choice may not belong to the new Monada.
	    Model.ThesiId = null;
	    SubsetRequest request = new()
	    {
		    StartIndex=0,
		    Length=9999,
		    FilterOperator=FilterOperator.And,
		    Filters = new()
            {
	            new("Keni", "true"),
	            new("Imerominia", DateTime.Now.ToString("yyyy-MM-dd")),
	            new("Titlos", "")
            },
		    Sorts = new()
            {
	            new("Titlos", false)
            },
	    };

	    // The list built above has no MonadaId filter, so a null monadaId leaves the Thesi query
	    // unrestricted by Monada.
	    if (monadaId == null)
	    {
		    var filter = request.Filters.FirstOrDefault(f => f.PropertyName == "MonadaId");
		    request.Filters.Remove(filter);
	    }
	    else if (!request.Filters.Any(f => f.PropertyName == "MonadaId"))
	    {
		    // A non-null monadaId adds a MonadaId filter alongside Keni, Imerominia and Titlos.
		    request.Filters.Add(new PropertyFilter("MonadaId", monadaId.ToString()));
	    }
	    else
	    {
		    request.Filters.FirstOrDefault(f => f.PropertyName == "MonadaId")!.Filter = monadaId.ToString();
	    }
	    
	    TheseisSubset = await ThesiHttpService.GetSubset(request);
    }

    private void OnCreateThesiClicked()
    {
	    IsCreateThesiModalOpen = true;
    }

	private async Task OnThesiCreated(ThesiDto thesiDto)
	{
		// This repeats the Thesi query from OnMonadaChanged but without any MonadaId filter, so it
		// covers every Monada.
		SubsetRequest request = new()
        {
            StartIndex = 0,
            Length = 9999,
            FilterOperator = FilterOperator.And,
            Filters = new()
            {
                new("Keni", "true"),
                new("Imerominia", DateTime.Now.ToString("yyyy-MM-dd")),
                new("Titlos", "")
            },
            Sorts = new()
            {
                new("Titlos", false)
            },
        };
		TheseisSubset = await ThesiHttpService.GetSubset(request);
		IsCreateThesiModalOpen = false;
		// The new Thesi is selected, and its Apo and Eos dates are copied onto Model.
		Model.ThesiId = thesiDto.Id;
		Model.Apo = thesiDto.Apo;
		Model.Eos = thesiDto.Eos;
		// ErgazomenosId must be set here, because .Value throws InvalidOperationException when it
		// is null.
		Model.ErgazomenosId = ErgazomenosId!.Value;
	}

	private async Task OnOrganogrammaVersionChanged(int? versionId)
	{
		this.IsDropDownLoading = true;
		int organogrammaId = appStateSrv.SelectedErgodotis?.OrganogrammaId ?? 0;
		OrganogrammaVersionId = versionId;
		// If versionId is not in Versions, or Versions is null, OrganogrammaVersion becomes null.
		OrganogrammaVersion=Versions?.FirstOrDefault(v => v.Id == versionId);
		
        List<int>? monadesIdSubset = null;
        if (this.OrganogrammaVersionId is not null)
        {
	        // The Ids of all Monades in the chosen version's tree are collected. They stay null
	        // when no version is selected.
	        monadesIdSubset = (await this.OrganogrammaHttpService.GetTreeMeGoneaAsync(versionId.Value, null, null))
		        .ToDataList()?.Select(m => m.Id).ToList();
        }

        SubsetRequest request = new()
        {
            StartIndex = 0,
            Length = 9999,
            Filters = new()
            {
                new("OrganogrammaId", organogrammaId.ToString()),
                new("OrganogrammaVersionId", versionId !=null ? versionId.Value.ToString() : "-1"),
                new("Id", monadesIdSubset.EnumerableToPropertyFilterValue())
            },
            Sorts = new()
            {
                new("Titlos", false)
            },
        };
        MonadesSubset = await MonadaHttpService.GetSubset(request);
		IsDropDownLoading = false;
	}
}
