/*
 * A Blazor form that edits one ApdProtypoEggrafiDto row through date pickers, a payroll-element
 * search and four combo boxes, and writes every choice straight into the Model parameter. On
 * initialization it loads the specialties for the current KAD code and builds the Key/Value lists
 * that the combo boxes bind to. Changing the KAD code loads its specialties again and drops a
 * specialty the new code does not offer. Each change handler copies the description that matches
 * the chosen code, so the row carries both. Saving creates or updates the row over HTTP and then
 * raises OnStateChanged, while delete and close are passed to the parent through callbacks.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd.Search;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Apd;

[Layout(typeof(LayoutChooser))]
public class ApdProtypoEggrafi : ComponentBase
{
	/// <summary>
	/// IkaHttpService supplies the specialties for a KAD code; ApdProtypoHttpService creates and
	/// updates rows.
	/// </summary>
	[Inject] public IkaHttpService IkaHttpService { get; set; }
	[Inject] public ApdProtypoHttpService ApdProtypoHttpService { get; set; }

	/// <summary>
	/// Bindings and handlers assign to this object's properties, so the parent's instance changes
	/// in place, except after an update, when Model is replaced by the object the service returns.
	/// </summary>
	[Parameter] public ApdProtypoEggrafiDto Model { get; set; }
	/// <summary>
	/// When true, the KAD combo box is disabled, because it is passed as !IsKadLocked for its
	/// enabled flag.
	/// </summary>
	[Parameter] public bool IsKadLocked { get; set; }
	/// <summary>
	/// Whenever Model.IkaKadKodikos is set, this list must contain an entry with that Kodikos,
	/// because OnIkaKadIdChanged reads the match's Perigrafi without a null check.
	/// </summary>
	[Parameter] public List<IkaKadApdDto> IkaKads { get; set; }
	[Parameter] public List<IkaEidikiPeriptosiDto> IkaEidikesPeriptoseis { get; set; }
	[Parameter] public List<IkaTyposApodochonDto> IkaTypoiApodoxwn { get; set; }

	[Parameter] public EventCallback OnStateChanged { get; set; }
	[Parameter] public EventCallback<ApdProtypoEggrafiDto> DtoToDeleteClicked { get; set; }
	[Parameter] public EventCallback CloseModalClicked { get; set; }

	/// <summary>
	/// Starts empty and is replaced only by OnIkaKadIdChanged.
	/// </summary>
	public List<IkaEidikotitaDto> IkaEidikotites { get; set; } = new();
	/// <summary>
	/// These lists stay null until their Build method runs; each Key is a code and each Value is
	/// "code - description".
	/// </summary>
	public List<Pair<string, string>> IkaKadList { get; set; }
	public List<Pair<string, string>> IkaEidikotitesList { get; set; }
	public List<Pair<string, string>> IkaEidikesPeriptoseisList { get; set; }

	/// <summary>
	/// Drives EgLoader and is true only while OnInitializedAsync runs.
	/// </summary>
	public bool IsLoading { get; set; }

	protected override async Task OnInitializedAsync()
	{
		IsLoading = true;

		// Runs first so the specialty list exists and a stale specialty is cleared before the
		// first render; the KAD and special-case lists do not depend on it.
		await OnIkaKadIdChanged();

		BuildKadList();
		BuildEidikesPeriptoseisList();

		IsLoading = false;
	}

	/// <summary>
	/// An Id above zero means the row already exists and is updated; otherwise it is created. A new
	/// row takes its assigned Id on the row its parent passes again, so the next save updates it.
	/// </summary>
	public async Task OnSaveEggrafiClicked()
	{
		if (Model.Id > 0)
		{
			// An update returns the saved row, and it replaces the whole Model.
			Model = await ApdProtypoHttpService.UpdateApdProtypoEggrafi(Model);
		}
		else
		{
			// A create copies back only the new Id, so every other field keeps its local value.
			Model.Id = (await ApdProtypoHttpService.CreateApdProtypoEggrafi(Model)).Id;
		}

		await OnStateChanged.InvokeAsync();
	}

	public void OnStoicheioMisthodosiasOmadaChanged(StoicheioMisthodosiasOmadaListDto selectedOmada)
	{
		Model.StoicheioMisthodosiasOmadaId = selectedOmada.Id;
		// KodikosTaldevel is converted to a string to fit the Model field.
		Model.StoicheioMisthodosiasOmadaKodikosTaldevel = selectedOmada.KodikosTaldevel.ToString();
		Model.StoicheioMisthodosiasOmadaKodikosEmfanisis = selectedOmada.KodikosEmfanisis;
		Model.StoicheioMisthodosiasOmadaSintomografia = selectedOmada.Sintomografia;
		Model.StoicheioMisthodosiasOmadaTyposOmadas = selectedOmada.TyposOmadas;

		StateHasChanged();
	}

	public void OnStoicheioMisthodosiasChanged(Dictionary<string, string> dict)
	{
		// The dictionary must contain the keys StoicheioMisthodosiasId, KodikosTaldevel,
		// AAEmfanisis and Syntomografia, or the indexer throws. An Id that does not parse leaves
		// the Model unchanged, but the component still re-renders.
		if (int.TryParse(dict["StoicheioMisthodosiasId"], out var modelId))
		{
			Model.StoicheioMisthodosiasId = modelId;
			Model.StoicheioMisthodosiasKodikosTaldevel = dict["KodikosTaldevel"];
			Model.StoicheioMisthodosiasAAEmfanisis = dict["AAEmfanisis"];
			Model.StoicheioMisthodosiasSyntomografia = dict["Syntomografia"];
		}

		StateHasChanged();
	}

	public async Task OnIkaKadIdChanged()
	{
		// A null or empty KAD code empties the specialties, so the specialty selection is cleared
		// below.
		if (!string.IsNullOrEmpty(Model.IkaKadKodikos))
		{
			var ikaKad = IkaKads.FirstOrDefault(ep => ep.Kodikos == Model.IkaKadKodikos);
			// Strips the "code - " prefix: Kodikos "5540" with Perigrafi "5540 - Retail" gives
			// "Retail". Replace removes every occurrence, not only the leading one.
			Model.IkaKadPerigrafi = ikaKad.Perigrafi.Replace(ikaKad.Kodikos + " - ", "");

			IkaEidikotitaRequestDto request = new()
			{
				IkaKadKodikoi = new List<string> { Model.IkaKadKodikos }
			};

			// The request always holds exactly the one code added above, so this check always
			// passes.
			if (request.IkaKadKodikoi.Any())
			{
				var requestResult = await IkaHttpService.GetIkaEidikotites(request);
				// Takes the value of the first entry, which is the entry for the single code
				// requested.
				IkaEidikotites = requestResult.IkaEidikotites.FirstOrDefault().Value;
			}
		}
		else
		{
			IkaEidikotites = new List<IkaEidikotitaDto>();
		}

		// Rebuilt before the check below, so the check compares against the specialties of the new
		// code.
		BuildEidikotitesList();
		// A specialty that the current activity code does not offer is dropped along with its
		// description.
		if (IkaEidikotitesList?.Any(ep => ep.Key == Model.IkaEidikotitaKodikos) != true)
		{
			Model.IkaEidikotitaKodikos = null;
			Model.IkaEidikotitaPerigrafi = null;
		}
		StateHasChanged();
	}

	public void OnIkaEidikotitaChanged()
	{
		// Looks the code up in the built pair list, not in the raw DTOs, so the stored description
		// has runs of spaces collapsed. For example, Key "1234" with Value "1234 - Driver" gives
		// "Driver".
		var ikaEidikotita = IkaEidikotitesList.FirstOrDefault(ep => ep.Key == Model.IkaEidikotitaKodikos);
		Model.IkaEidikotitaPerigrafi = ikaEidikotita.Value.Replace(ikaEidikotita.Key + " - ", "");

		StateHasChanged();
	}

	public void OnIkaEidikiPeriptosiChanged()
	{
		var ikaEidikiPeriptosi = IkaEidikesPeriptoseis.FirstOrDefault(ep => ep.Kodikos == Model.IkaEidikiPeriptosiKodikos);
		// The clear button sets the code to null, which matches nothing, so the description also
		// becomes null.
		Model.IkaEidikiPeriptosiPerigrafi = ikaEidikiPeriptosi?.Perigrafi;

		StateHasChanged();
	}

	public void OnIkaTyposApodochonChanged()
	{
		var ikaTyposApodochon = IkaTypoiApodoxwn.FirstOrDefault(ep => ep.Kodikos == Model.IkaTyposApodochonKodikos);
		// Same rule as the special case: no matching code leaves a null description.
		Model.IkaTyposApodochonPerigrafi = ikaTyposApodochon?.Perigrafi;

		StateHasChanged();
	}

	public void BuildKadList()
	{
		IkaKadList = BuildDynamicDropDownList(IkaKads);
	}

	public void BuildEidikotitesList()
	{
		IkaEidikotitesList = BuildDynamicDropDownList(IkaEidikotites);
	}

	public void BuildEidikesPeriptoseisList()
	{
		IkaEidikesPeriptoseisList = BuildDynamicDropDownList(IkaEidikesPeriptoseis);
	}

	/// <summary>
	/// Elements are dynamic, so each one must expose Kodikos and Perigrafi at run time, or the
	/// binder throws when the list is built. A null list yields null, not an empty list.
	/// </summary>
	public List<Pair<string, string>> BuildDynamicDropDownList(IEnumerable<dynamic> list)
	{
		// Collapses any run of two or more spaces into one, so "Retail   trade" becomes "Retail
		// trade".
		Regex pattern = new("[ ]{2,}");

		var listPair = list?.Select(ie => new Pair<string, string>(ie.Kodikos, String.Format("{0} - {1}", ie.Kodikos, pattern.Replace(ie.Perigrafi, " "))));

		// Select is lazy, and ToList runs the projection once so the combo box gets a fixed list.
		return listPair?.ToList();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// With a contract the row is laid out as a compact list item, with a col-11 form and a
		// col-1 column of icon-only buttons. Without one, both parts take the full width and the
		// buttons show text.
		var hasSymvasi = Model.SymvasiId.HasValue;

		// Sequence numbers are fixed per source position so Blazor can diff renders. The two
		// branches below use distinct numbers (33–36 against 37).
		builder.OpenComponent<EgLoader>(0);
		builder.AddAttribute(1, "IsLoading", IsLoading);
		builder.CloseComponent();

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", $"row {(hasSymvasi ? "taldevel-list-item form-group mx-2 p-1" : "")} mb-2");

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", $"{(hasSymvasi ? "col-11" : "col-12")} row mb-1");

		builder.OpenElement(6, "div");
		builder.AddAttribute(7, "class", "col-6 mb-2");
		builder.AddMarkupContent(8, "<label>Από</label>");
		builder.OpenComponent<TelerikDatePicker<DateTime>>(9);
		builder.AddAttribute(10, "Class", "form-control w-100");
		builder.AddAttribute(11, "Value", Model.ImerominiaApo);
		// ValueChanged writes directly into the Model, and ValueExpression identifies the bound
		// property to the Telerik picker.
		builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaApo = value));
		builder.AddAttribute(13, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaApo));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(14, "div");
		builder.AddAttribute(15, "class", "col-6 mb-2");
		builder.AddMarkupContent(16, "<label>Έως</label>");
		builder.OpenComponent<TelerikDatePicker<DateTime?>>(17);
		builder.AddAttribute(18, "Class", "form-control w-100");
		builder.AddAttribute(19, "Value", Model.ImerominiaEos);
		builder.AddAttribute(20, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ImerominiaEos = value));
		builder.AddAttribute(21, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaEos));
		builder.CloseComponent();
		builder.CloseElement();

		// The search reports the group and the element through two separate callbacks, and each
		// one fills its own set of Model fields.
		builder.OpenComponent<StoicheioMisthodosiasSearch>(22);
		builder.AddAttribute(23, "StoicheioSelectedId", Model.StoicheioMisthodosiasId);
		builder.AddAttribute(24, "OmadaSelectedId", Model.StoicheioMisthodosiasOmadaId);
		builder.AddAttribute(25, "ShowOmada", true);
		builder.AddAttribute(26, "OmadaSelectedIdChanged", EventCallback.Factory.Create<StoicheioMisthodosiasOmadaListDto>(this, OnStoicheioMisthodosiasOmadaChanged));
		builder.AddAttribute(27, "StoicheioSelectedIdChanged", EventCallback.Factory.Create<Dictionary<string, string>>(this, OnStoicheioMisthodosiasChanged));
		builder.AddAttribute(28, "Class", "col-6 mb-2");
		builder.CloseComponent();

		builder.OpenElement(29, "div");
		builder.AddAttribute(30, "class", "col-6 mb-2");
		builder.AddMarkupContent(31, "<label>Κωδικός Κ.Α.Δ.</label>");
		// The KAD combo box has no clear button, and its OnChange loads the specialties again.
		builder.AddContent(32, ComboBox(IkaKadList, "Value", "Key", !IsKadLocked, false,
			EventCallback.Factory.Create<object>(this, OnIkaKadIdChanged),
			Model.IkaKadKodikos, value => Model.IkaKadKodikos = value, () => Model.IkaKadKodikos));
		builder.CloseElement();

		// The specialty combo box appears only once a KAD code is chosen; until then a prompt is
		// shown in its place.
		if (!string.IsNullOrEmpty(Model.IkaKadKodikos))
		{
			builder.OpenElement(33, "div");
			builder.AddAttribute(34, "class", "col-6 mb-2");
			builder.AddMarkupContent(35, "<label>Ειδικότητα</label>");
			builder.AddContent(36, ComboBox(IkaEidikotitesList, "Value", "Key", true, false,
				EventCallback.Factory.Create<object>(this, OnIkaEidikotitaChanged),
				Model.IkaEidikotitaKodikos, value => Model.IkaEidikotitaKodikos = value, () => Model.IkaEidikotitaKodikos));
			builder.CloseElement();
		}
		else
		{
			builder.AddMarkupContent(37, "<div class=\"col-6 mb-2\">Παρακαλώ Επιλέξτε Κωδικός Κ.Α.Δ. για να συμπληρώσετε τις Ειδικότητες.</div>");
		}

		builder.OpenElement(38, "div");
		builder.AddAttribute(39, "class", "col-6 mb-2");
		builder.AddMarkupContent(40, "<label>Ειδική Περίπτωση</label>");
		builder.AddContent(41, ComboBox(IkaEidikesPeriptoseisList, "Value", "Key", true, true,
			EventCallback.Factory.Create<object>(this, OnIkaEidikiPeriptosiChanged),
			Model.IkaEidikiPeriptosiKodikos, value => Model.IkaEidikiPeriptosiKodikos = value, () => Model.IkaEidikiPeriptosiKodikos));
		builder.CloseElement();

		builder.OpenElement(42, "div");
		builder.AddAttribute(43, "class", "col-6 mb-2");
		builder.AddMarkupContent(44, "<label>Τύπος Αποδοχών</label>");
		// Unlike the other combo boxes, this one binds the raw DTOs, using Perigrafi as the text
		// and Kodikos as the value. Its item template shows the code in bold.
		builder.AddContent(45, ComboBox(IkaTypoiApodoxwn, "Perigrafi", "Kodikos", true, true,
			EventCallback.Factory.Create<object>(this, OnIkaTyposApodochonChanged),
			Model.IkaTyposApodochonKodikos, value => Model.IkaTyposApodochonKodikos = value, () => Model.IkaTyposApodochonKodikos,
			context => item =>
			{
				item.OpenElement(0, "b");
				item.AddContent(1, context.Kodikos);
				item.CloseElement();
				item.AddContent(2, " - ");
				item.AddContent(3, context.Perigrafi);
			}));
		builder.CloseElement();

		// The coverage package view renders only when the Model references a package.
		if (Model?.IkaPaketoKalypsisId.HasValue == true)
		{
			builder.OpenComponent<IkaPaketoKalypsisView>(46);
			builder.AddAttribute(47, "PaketoSelectedId", Model.IkaPaketoKalypsisId);
			builder.AddAttribute(48, "Class", "col-12 mb-2");
			builder.CloseComponent();
		}

		builder.CloseElement();

		builder.OpenElement(49, "div");
		builder.AddAttribute(50, "class", $"{(hasSymvasi ? "col-1" : "col-12")} d-flex align-items-center justify-content-center");

		// Save and delete are offered only while the row has no KodikosTaldevel; once it has one,
		// only the return button is shown.
		if (string.IsNullOrEmpty(Model.KodikosTaldevel))
		{
			builder.OpenComponent<EgButton>(51);
			// Save and delete show text only without a contract; in the compact layout they show
			// just their icons.
			builder.AddAttribute(52, "OnClickButton", EventCallback.Factory.Create(this, OnSaveEggrafiClicked));
			builder.AddAttribute(53, "ButtonText", !hasSymvasi ? "Αποθήκευση" : "");
			builder.AddAttribute(54, "ButtonClass", "btn-primary mx-2 mt-2");
			builder.CloseComponent();

			builder.OpenComponent<EgButton>(55);
			// Deletion is left to the parent, which receives the current Model.
			builder.AddAttribute(56, "OnClickButton", EventCallback.Factory.Create(this, async () => await DtoToDeleteClicked.InvokeAsync(Model)));
			builder.AddAttribute(57, "ButtonText", !hasSymvasi ? "Διαγραφή" : "");
			builder.AddAttribute(58, "ButtonClass", "btn-danger mx-2 mt-2");
			builder.AddAttribute(59, "IconClass", "fas fa-trash-alt");
			builder.CloseComponent();
		}
		else
		{
			builder.OpenComponent<EgButton>(60);
			builder.AddAttribute(61, "OnClickButton", EventCallback.Factory.Create(this, async () => await CloseModalClicked.InvokeAsync(Model)));
			builder.AddAttribute(62, "ButtonText", "Επιστροφή");
			builder.AddAttribute(63, "IconClass", "fas fa-chevron-left");
			builder.CloseComponent();
		}

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Returns a fragment that captures its arguments, so the data and the value are fixed when the
	/// form renders. TItem is Pair&lt;string, string&gt; for three of the combo boxes and
	/// IkaTyposApodochonDto for the earnings type. Sequence numbers inside the fragment start again
	/// at 0.
	/// </summary>
	private RenderFragment ComboBox<TItem>(IEnumerable<TItem> data, string textField, string valueField, bool enabled, bool clearButton,
		EventCallback<object> onChange, string value, Action<string> setValue, Expression<Func<string>> valueExpression,
		RenderFragment<TItem> itemTemplate = null)
	{
		return combo =>
		{
			combo.OpenComponent<TelerikComboBox<TItem, string>>(0);
			combo.AddAttribute(1, "Class", "w-100");
			// Contains filtering on a "code - description" text lets users match either part, for
			// example "5540" or "Retail".
			combo.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
			combo.AddAttribute(3, "Data", data);
			combo.AddAttribute(4, "TextField", textField);
			combo.AddAttribute(5, "ValueField", valueField);
			combo.AddAttribute(6, "Enabled", enabled);
			combo.AddAttribute(7, "Placeholder", "Επιλογή...");
			combo.AddAttribute(8, "ClearButton", clearButton);
			combo.AddAttribute(9, "Filterable", true);
			combo.AddAttribute(10, "OnChange", onChange);
			combo.AddAttribute(11, "Value", value);
			combo.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create(this, setValue));
			combo.AddAttribute(13, "ValueExpression", valueExpression);
			// Without a template, the combo box renders each item from TextField alone.
			if (itemTemplate != null)
			{
				combo.AddAttribute(14, "ItemTemplate", itemTemplate);
			}
			combo.CloseComponent();
		};
	}
}
