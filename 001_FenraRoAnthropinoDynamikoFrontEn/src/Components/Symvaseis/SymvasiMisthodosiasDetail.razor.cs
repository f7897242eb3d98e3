/*
 * Renders the edit screen for one payroll contract held in a shared state service, building all
 * markup by hand in BuildRenderTree. On initialization it loads the contract's template rows and
 * three insurance code lists, which are handed to every row editor. Saving and contract deletion
 * go to the state service. Two confirmation dialogs guard the deletes: one is shown while
 * IdSymvasisToDelete has a value and the other while DtoToDelete is set. Tabs appear only once the
 * contract has a positive Id, and child tabs report changes through OnSymvasiStateChanged, which
 * can refetch the contracts.
 */
using System.Text.RegularExpressions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Apd;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis.Partials;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis.Partials;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis;

[Layout(typeof(LayoutChooser))]
public class SymvasiMisthodosiasDetail : ComponentBase
{
	/// <summary>
	/// Supplied by the parent rather than injected; every action and render reads EditSymvasi from
	/// it, and BuildRenderTree draws nothing while it or its EditSymvasi is null.
	/// </summary>
	[Parameter] public MisthodosiaSymvaseisStateService SymvaseisStateService { get; set; }
	
	[Inject] public ApdProtypoHttpService ApdProtypoHttpService { get; set; }
	[Inject] public StoicheiaMisthodosiasHttpService StoicheiaMisthodosiasHttpService { get; set; }
	[Inject] public ErgazomenoiMisthodosiaEggrafaHttpService ErgazomenoiMisthodosiaEggrafaHttpService { get; set; }
	[Inject] public IkaHttpService IkaHttpService { get; set; }

	/// <summary>
	/// Null until OnInitializedAsync has awaited them, so a render before that passes null lists to
	/// each row component.
	/// </summary>
	public List<IkaKadApdDto> IkaKads { get; set; }
	public List<IkaEidikiPeriptosiDto> IkaEidikesPeriptoseis { get; set; }
	public List<IkaTyposApodochonDto> IkaTyposApodochon { get; set; }
	/// <summary>
	/// Starts empty so adding rows and the render loop work before any load. LoadApdEggrafes
	/// replaces the whole reference, so locally added unsaved rows are lost on reload unless the
	/// server returns them.
	/// </summary>
	public List<ApdProtypoEggrafiDto>? ApdProtypoEggrafes { get; set; } = new List<ApdProtypoEggrafiDto>();
	/// <summary>
	/// Row awaiting delete confirmation; non-null makes the second dialog visible.
	/// </summary>
	public ApdProtypoEggrafiDto DtoToDelete { get; set; }
	/// <summary>
	/// Contract Id awaiting delete confirmation; HasValue makes the first dialog visible.
	/// </summary>
	public int? IdSymvasisToDelete { get; set; }
	
	protected override async Task OnInitializedAsync()
	{
		// Loads the template rows first; for a new contract (Id 0) the list stays empty, and the
		// tab that shows it is only rendered once the contract has an Id.
		await LoadApdEggrafes();

		// The three lookups are awaited one after another, after the rows have loaded.
		IkaKads = await IkaHttpService.GetIkaKadApdCached();
		IkaEidikesPeriptoseis = await IkaHttpService.GetIkaEidikesPeriptoseisCached();
		IkaTyposApodochon = await IkaHttpService.GetIkaTypoiApodoxwnCached();
		
		StateHasChanged();
	}
	/// <summary>
	/// Also wired as every row's OnStateChanged callback, so a change in one row refetches the full
	/// list. For Id 0 or below, the current list is left untouched.
	/// </summary>
	public async Task LoadApdEggrafes()
	{
		if (SymvaseisStateService.EditSymvasi.Id > 0)
			ApdProtypoEggrafes = await ApdProtypoHttpService.GetEggrafesBySymvasiId(SymvaseisStateService.EditSymvasi
				.Id);
	}
	/// <summary>
	/// The new row has Id 0 and is only added locally. DeleteEggrafi therefore drops it without a
	/// server call.
	/// </summary>
	public void OnAddEggrafiClicked()
	{
		ApdProtypoEggrafes.Add(new ApdProtypoEggrafiDto()
		{
			Id = 0,
			SymvasiId = SymvaseisStateService.EditSymvasi.Id
		});
		StateHasChanged();
	}
	/// <summary>
	/// Removes the row from the local list first, then calls the server only for persisted rows (Id
	/// &gt; 0). If that call throws, the row is already gone from the list and DtoToDelete is not
	/// cleared.
	/// </summary>
	public async Task DeleteEggrafi()
	{
		ApdProtypoEggrafes.Remove(DtoToDelete);
		if (DtoToDelete.Id > 0)
		{
			await ApdProtypoHttpService.DeleteApdProtypoEggrafi(DtoToDelete.Id);
		}
		// Clearing hides the row dialog, whose Visible is DtoToDelete != null.
		DtoToDelete = null;
		StateHasChanged();
	}
	/// <summary>
	/// true refetches the contracts through the state service before re-rendering; false only
	/// re-renders.
	/// </summary>
	public async Task OnSymvasiStateChanged(bool shouldReload)
	{
		if(shouldReload)
			await SymvaseisStateService.GetSymvaseis();
		StateHasChanged();
	}
	
	/// <summary>
	/// Items must expose Kodikos and Perigrafi at runtime, and those with a blank code are dropped.
	/// Each pair is the code plus "code - description", with runs of two or more spaces collapsed.
	/// For example, Kodikos "101" and Perigrafi "Basic   pay" give ("101", "101 - Basic pay"). A
	/// null list returns null, and a null Perigrafi makes Regex.Replace throw.
	/// </summary>
	public List<Pair<string, string?>>? BuildDropDownList(IEnumerable<dynamic> list)
	{
		Regex trimmer = new Regex(@"[ ]{2,}", RegexOptions.None);
		
		return list?.Where(ie => !string.IsNullOrWhiteSpace(ie.Kodikos))
			.Select(ie => new Pair<string, string?>(ie.Kodikos, string.Format("{0} - {1}", ie.Kodikos,
				trimmer.Replace(ie.Perigrafi, " "))))
			.ToList();
	}

	/// <summary>
	/// Sequence numbers are fixed literals that the renderer uses to match frames between renders.
	/// New frames need unused numbers, and existing ones should not be renumbered.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		if (SymvaseisStateService?.EditSymvasi == null)
			return;

		builder.OpenComponent<VasikaStoixeiaSymvasis<SymvasiMisthodosiasMePeriferiakousDto>>(0);
		builder.AddAttribute(1, "SymvaseisStateService", SymvaseisStateService);
		builder.CloseComponent();

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class");
		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "d-flex");
		builder.OpenElement(6, "button");
		builder.AddAttribute(7, "class", "btn btn-primary mt-2 px-3");
		builder.AddAttribute(8, "type", "button");
		// The save click is handed directly to the state service.
		builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SymvaseisStateService.OnSaveSymvasiMisthodosiasClicked));
		builder.AddMarkupContent(10, "<i class=\"far fa-save\"></i> ");
		// An Id of 0 labels the button as create; any other Id labels it as save.
		builder.AddContent(11, SymvaseisStateService.EditSymvasi?.Id == 0 ? "ΔΗΜΙΟΥΡΓΙΑ" : "ΑΠΟΘΗΚΕΥΣΗ");
		builder.CloseElement();
		// The delete button appears for any nonzero Id. Its click only records the Id, which shows
		// the confirmation dialog on the next render; the actual delete runs in that dialog's
		// OnConfirm.
		if (SymvaseisStateService.EditSymvasi.Id != 0)
		{
			builder.OpenElement(12, "button");
			builder.AddAttribute(13, "class", " btn btn-primary btn-danger mt-2 px-3 ml-auto");
			builder.AddAttribute(14, "type", "button");
			builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
			{
				IdSymvasisToDelete = SymvaseisStateService.EditSymvasi?.Id;
			}));
			builder.AddMarkupContent(16, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ");
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		// Tabs require Id > 0, so a negative Id would show the delete button but no tabs.
		if (SymvaseisStateService.EditSymvasi?.Id > 0)
		{
			builder.OpenComponent<TelerikTabStrip>(17);
			builder.AddAttribute(18, "ChildContent", (RenderFragment)(tabStrip =>
			{
				tabStrip.OpenComponent<TabStripTab>(19);
				tabStrip.AddAttribute(20, "Title", "Στοιχεία Σύμβασης");
				tabStrip.AddAttribute(21, "ChildContent", (RenderFragment)(tab =>
				{
					tab.OpenComponent<StoicheiaSymvasisList<SymvasiMisthodosiasMePeriferiakousDto>>(22);
					tab.AddAttribute(23, "Model", SymvaseisStateService.EditSymvasi);
					tab.AddAttribute(24, "SymvaseisStateService", SymvaseisStateService);
					tab.CloseComponent();
				}));
				tabStrip.CloseComponent();

				tabStrip.OpenComponent<TabStripTab>(26);
				tabStrip.AddAttribute(27, "Title", "Παράμετροι Υπολογισμού Μισθοδοσίας");
				tabStrip.AddAttribute(28, "ChildContent", (RenderFragment)(tab =>
				{
					tab.OpenComponent<ParametroiYpologismouMisthodosias>(29);
					tab.AddAttribute(30, "SymvaseisStateService", SymvaseisStateService);
					// Child tabs pass true when the contract list must be refetched.
					tab.AddAttribute(31, "OnEntityStateChanged", EventCallback.Factory.Create<bool>(this, async (bool res) => await OnSymvasiStateChanged(res)));
					tab.CloseComponent();
				}));
				tabStrip.CloseComponent();

				tabStrip.OpenComponent<TabStripTab>(33);
				tabStrip.AddAttribute(34, "Title", "Στοιχεία ΑΠΔ");
				tabStrip.AddAttribute(35, "ChildContent", (RenderFragment)(tab =>
				{
					tab.OpenComponent<StoicheiaTameiouAsfalisis>(36);
					tab.AddAttribute(37, "SymvaseisStateService", SymvaseisStateService);
					tab.AddAttribute(38, "OnEntityStateChanged", EventCallback.Factory.Create<bool>(this, async (bool res) => await OnSymvasiStateChanged(res)));
					tab.CloseComponent();
				}));
				tabStrip.CloseComponent();

				tabStrip.OpenComponent<TabStripTab>(40);
				tabStrip.AddAttribute(41, "Title", "Παραμετροποίηση ΑΠΔ Σύμβασης");
				tabStrip.AddAttribute(42, "ChildContent", (RenderFragment)(tab =>
				{
					tab.OpenElement(43, "div");
					tab.AddAttribute(44, "class", "col-md-12");
					tab.OpenElement(45, "button");
					tab.AddAttribute(46, "class", "btn btn-primary mt-2 px-3");
					tab.AddAttribute(47, "type", "button");
					tab.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddEggrafiClicked));
					tab.AddMarkupContent(49, "<i class=\"fas fa-plus\"></i> Προσθήκη");
					tab.CloseElement();
					tab.CloseElement();
					tab.AddMarkupContent(51, "<p>Εδώ μπορείτε να ρυθμίσετε τα Πρότυπα Παραμετροποίησης ΑΠΔ ανά στοιχείο μισθοδοσίας.</p>");
					// Enumerated without a null check: ApdProtypoEggrafes starts as an empty
					// list and is only loaded from the server for a saved contract (Id > 0),
					// so the list exists whenever this loop runs.
					foreach (ApdProtypoEggrafiDto eggrafi in ApdProtypoEggrafes)
					{
						tab.OpenComponent<ApdProtypoEggrafi>(52);
						tab.AddAttribute(53, "Model", eggrafi);
						tab.AddAttribute(54, "IkaKads", IkaKads);
						tab.AddAttribute(55, "IkaEidikesPeriptoseis", IkaEidikesPeriptoseis);
						tab.AddAttribute(56, "IkaTypoiApodoxwn", IkaTyposApodochon);
						// A change in any one row reloads every row from the server.
						tab.AddAttribute(57, "OnStateChanged", EventCallback.Factory.Create(this, LoadApdEggrafes));
						// A row's delete request only stores the row; nothing is removed until the
						// dialog is confirmed.
						tab.AddAttribute(58, "DtoToDeleteClicked", EventCallback.Factory.Create<ApdProtypoEggrafiDto>(this, (ApdProtypoEggrafiDto dto) =>
						{
							DtoToDelete = dto;
						}));
						tab.CloseComponent();
					}
				}));
				tabStrip.CloseComponent();

				tabStrip.OpenComponent<TabStripTab>(60);
				tabStrip.AddAttribute(61, "Title", "Έγγραφα Σύμβασης");
				tabStrip.AddAttribute(62, "ChildContent", (RenderFragment)(tab =>
				{
					if (SymvaseisStateService.EditSymvasi?.Id > 0)
					{
						tab.OpenComponent<EggrafaWithTypeList>(63);
						tab.AddAttribute(64, "ErgazomenosId", SymvaseisStateService.ViewData.ErgazomenosId);
						tab.AddAttribute(65, "DmsDomainTypeId", (int?)SymvaseisStateService.EditSymvasi.Id);
						tab.AddAttribute(66, "DmsDomainTypeName", "SymvasiErgazomenou");
						tab.AddAttribute(67, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.Symvasi.Name);
						// Only documents whose DmsDomainTypeId equals this contract's Id are
						// passed, and this filtered list is rebuilt on every render.
						tab.AddAttribute(68, "Eggrafa", SymvaseisStateService.EggrafaSymvaseon
							.Where(es => es.DmsDomainTypeId == SymvaseisStateService.EditSymvasi.Id)
							.ToList());
						tab.AddAttribute(69, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
						tab.AddAttribute(70, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this,
							(List<ErgazomenosEggrafoListDto> lst) => SymvaseisStateService.OnEggrafaErgazomenouChanged(lst)));
						tab.AddAttribute(71, "ErgazomenoiEggrafaHttpService", ErgazomenoiMisthodosiaEggrafaHttpService);
						tab.AddAttribute(72, "IsMisthodosiaView", true);
						tab.CloseComponent();
					}
				}));
				tabStrip.CloseComponent();
			}));
			builder.CloseComponent();
		}

		builder.OpenComponent<ConfirmationDialog>(73);
		// The stored Id is passed as is; this handler does not reset IdSymvasisToDelete.
		builder.AddAttribute(74, "OnConfirm", EventCallback.Factory.Create(this, async (object _) => await SymvaseisStateService.DeleteSymvasi(IdSymvasisToDelete)));
		builder.AddAttribute(75, "Visible", IdSymvasisToDelete.HasValue);
		builder.AddAttribute(76, "OnCancel", EventCallback.Factory.Create(this, (object _) =>
		{
			// Clearing the Id hides the contract dialog.
			IdSymvasisToDelete = null;
		}));
		builder.AddAttribute(77, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Σύμβαση;");
		builder.AddAttribute(78, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
		builder.CloseComponent();

		builder.OpenComponent<ConfirmationDialog>(79);
		// Confirming the second dialog runs DeleteEggrafi for the row stored in DtoToDelete.
		builder.AddAttribute(80, "OnConfirm", EventCallback.Factory.Create(this, DeleteEggrafi));
		builder.AddAttribute(81, "Visible", DtoToDelete != null);
		builder.AddAttribute(82, "OnCancel", EventCallback.Factory.Create(this, (object _) =>
		{
			DtoToDelete = null;
		}));
		builder.AddAttribute(83, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την εγγραφή;");
		builder.AddAttribute(84, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
		builder.CloseComponent();
	}
}
