/*
 * Blazor page that builds its whole markup by hand: a filter card, a paged Telerik grid of
 * calculation types, a delete confirmation dialog and an edit modal. Grid data comes from the
 * inherited read pipeline, which calls LoadSubset to fetch one page from
 * TyposYpologismouHttpService using SubsetRequest. Each filter control reports its value through
 * the inherited OnFilterChanged. The nullable IdToDelete and EditModelId are the only state that
 * drive the dialog and the modal: setting one shows its overlay on the next render, and clearing
 * it hides the overlay again.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.TyposYpologismou;

using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Authorization;
using OrganogrammaApp.Shared;
using FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using Telerik.Blazor.Components;
using FrontEnd.ViewModels;

/// <summary>
/// Component που Εμφανίζει το grid με τα Τύποι Υπολογισμού
/// </summary>
[Authorize]
[Route("/Diaxeirisi/TyposYpologismou")]
[Layout(typeof(LayoutChooser))]
public class TyposYpologismouList : BaseList<TyposYpologismouListDto>
{
	/// <summary>
	/// Service για ανάκτηση των <see cref="TyposYpologismouListDto"/>
	/// </summary>
	/// <value>Το <see cref="TyposYpologismouHttpService"/></value>
	[Inject]
	public TyposYpologismouHttpService TyposYpologismouHttpService { get; set; }

	/// <summary>
	/// Το ID του <see cref="TyposYpologismouListDto"/> που επεξεργαζόμαστε. Λάβετε
	/// υπόψιν σας ότι αν Id == 0 θέλουμε νέα εγγραφή.
	/// </summary>
	/// <value>Το ID</value>
	public int? EditModelId { get; set; }
	/// <summary>
	/// Id of the row waiting for delete confirmation. While it has a value the ConfirmationDialog
	/// is visible, and both confirm and cancel set it back to null.
	/// </summary>
	public int? IdToDelete { get; set; }

	/// <inheritdoc />
	public override async Task LoadSubset()
	{
		// Replaces Subset with the page the server returns for the current SubsetRequest, which
		// carries the paging, sorting and filter state.
		Subset = await TyposYpologismouHttpService.GetListSubset(SubsetRequest);
	}

	/// <summary>
	/// Runs only from the dialog's OnConfirm, so the row has already been chosen and confirmed. The
	/// service is called only when an id is set, but the grid reloads in either case.
	/// </summary>
	public async Task DeleteTypoYpologismou()
	{
		if (IdToDelete is not null)
			await TyposYpologismouHttpService.Delete(IdToDelete.Value);
		// Clearing before the reload makes the dialog's Visible binding false on the next render,
		// so it closes even if the reload takes time.
		IdToDelete = null;
		ReloadGridData();
	}

	/// <summary>
	/// Reloads so edits made in the modal show in the grid, then clears EditModelId so the modal's
	/// IsOpen binding becomes false. StateHasChanged then re-renders with both changes.
	/// </summary>
	public void OnTyposYpologismouModalClose()
	{
		ReloadGridData();
		EditModelId = null;
		StateHasChanged();
	}

	/// <summary>
	/// Options for the yes/no filter combo box. Key is the bool that is sent as the filter value
	/// and Value is the label shown, matching the ValueField and TextField set below.
	/// </summary>
	public List<Pair<bool, string>> DummyDropdown { get; set; } = new()
	{
		new(true, "Ναι"),
		new(false, "Όχι")
	};

	/// <inheritdoc />
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The sequence numbers in this method are fixed literals that must stay unique and in
		// increasing order within this builder. Nested fragments and regions start again from
		// their own numbering.
		builder.OpenComponent<PageTitle>(0);
		builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Τύποι Υπολογισμού")));
		builder.CloseComponent();

		builder.OpenElement(3, "section");

		// Κάρτα φίλτρων
		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "card mt-0 mb-0");
		builder.AddMarkupContent(6, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
		builder.OpenElement(7, "div");
		builder.AddAttribute(8, "class", "card-body");
		builder.OpenElement(9, "div");
		builder.AddAttribute(10, "class", "row");

		builder.OpenElement(11, "div");
		builder.AddAttribute(12, "class", "form-group col-4 d-flex flex-column");
		builder.AddMarkupContent(13, "<label>Να έχει Κωδικό Έγκριτο</label>");
		builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(14);
		builder.AddAttribute(15, "Class", "w-100");
		builder.AddAttribute(16, "Data", DummyDropdown);
		builder.AddAttribute(17, "ValueField", "Key");
		builder.AddAttribute(18, "TextField", "Value");
		// Choosing "Ναι" sends the filter ("HasKodikoTaldevel", "True"). The value is the nullable
		// bool's text form, so clearing the box also sends a filter for that property instead of
		// removing it.
		builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<bool?>(this,
			(bool? e) => OnFilterChanged(new PropertyFilter("HasKodikoTaldevel", e.ToString()))));
		builder.AddAttribute(20, "Placeholder", "Επιλογή...");
		builder.AddAttribute(21, "ClearButton", true);
		builder.CloseComponent();
		builder.CloseElement();

		// Each text filter sits in its own region at sequence 22 or 23. This lets the helper
		// number its elements from 0 without clashing with this method's sequence numbers.
		RenderTextFilter(builder, 22, "Κωδικός Έγκριτος", "KodikosTaldevel");
		RenderTextFilter(builder, 23, "Περιγραφή", "Perigrafi");

		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Κάρτα με το grid
		builder.OpenElement(24, "div");
		builder.AddAttribute(25, "class", "card");
		builder.AddMarkupContent(26, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-object-group\"></i> Τύποι Υπολογισμού</h4></div>");
		builder.OpenElement(27, "div");
		builder.AddAttribute(28, "class", "card-body");

		// Shows the loading indicator while the inherited IsLoading flag is set during a read.
		builder.OpenComponent<EgLoader>(29);
		builder.AddAttribute(30, "IsLoading", IsLoading);
		builder.CloseComponent();

		builder.OpenElement(31, "div");
		builder.AddAttribute(32, "class", "text-right");
		builder.OpenComponent<NavLink>(33);
		builder.AddAttribute(34, "type", "button");
		builder.AddAttribute(35, "class", "btn btn-primary");
		// Adding a type navigates to the detail route with id 0 instead of opening the modal on
		// this page.
		builder.AddAttribute(36, "href", "/Diaxeirisi/TyposYpologismou/0");
		builder.AddAttribute(37, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(38, "<i class=\"fas fa-plus\"></i> Προσθήκη Τύπου Υπολογισμού ")));
		builder.CloseComponent();
		builder.CloseElement();

		// The grid reads each page through ReadItems and starts with SelectedPageSize rows per
		// page. Its instance is stored in the inherited Grid property when it renders.
		builder.OpenComponent<TelerikGrid<TyposYpologismouListDto>>(39);
		builder.AddAttribute(40, "EnableLoaderContainer", false);
		builder.AddAttribute(41, "Pageable", true);
		builder.AddAttribute(42, "Sortable", true);
		builder.AddAttribute(43, "Resizable", true);
		builder.AddAttribute(44, "PageSize", SelectedPageSize);
		builder.AddAttribute(45, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
		builder.AddAttribute(46, "GridColumns", (RenderFragment)RenderGridColumns);
		builder.AddComponentReferenceCapture(47, value => Grid = (TelerikGrid<TyposYpologismouListDto>)value);
		builder.CloseComponent();

		// Selecting another entry from AvailablePageSizes passes the event to the inherited
		// PageSizeChanged.
		builder.OpenComponent<EgMultiToggleButton>(48);
		builder.AddAttribute(49, "Data", AvailablePageSizes);
		builder.AddAttribute(50, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
		builder.AddAttribute(51, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
			(EgMultiToggleButtonEventArgs ps) => PageSizeChanged(ps)));
		builder.CloseComponent();

		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Επιβεβαίωση διαγραφής
		builder.OpenComponent<ConfirmationDialog>(52);
		builder.AddAttribute(53, "OnConfirm", EventCallback.Factory.Create(this, DeleteTypoYpologismou));
		// The dialog is shown exactly while a delete is pending. Cancel only clears the id and
		// does not call the service.
		builder.AddAttribute(54, "Visible", IdToDelete.HasValue);
		builder.AddAttribute(55, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
		builder.AddAttribute(56, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Τύπο Υπολογισμού;");
		builder.AddAttribute(57, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
		builder.CloseComponent();

		// Παράθυρο δημιουργίας / επεξεργασίας
		builder.OpenComponent<Modal>(58);
		builder.AddAttribute(59, "WindowSize", "lg");
		// The title and the open state both follow EditModelId.HasValue, so the modal opens
		// showing the edit title.
		builder.AddAttribute(60, "Title", EditModelId.HasValue ? "Επεξεργασία Τύπου Υπολογισμού" : "Δημιουργία Τύπου Υπολογισμού");
		builder.AddAttribute(61, "IsOpen", EditModelId.HasValue);
		builder.AddAttribute(62, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnTyposYpologismouModalClose));
		builder.AddAttribute(63, "ChildContent", (RenderFragment)(content =>
		{
			content.OpenComponent<TyposYpologismouDetailCp>(64);
			// The child receives EditModelId.Value, so this fragment relies on EditModelId having
			// a value whenever it is rendered.
			content.AddAttribute(65, "TyposYpologismouId", EditModelId.Value);
			content.CloseComponent();
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// The lambda captures propertyName from each call, so the two inputs report under different
	/// property names. The onchange event fires when the input's value is committed, not on every
	/// keystroke, and a null event or value is passed on as a null filter value.
	/// </summary>
	private void RenderTextFilter(RenderTreeBuilder builder, int sequence, string label, string propertyName)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "form-group col-4");
		builder.OpenElement(2, "label");
		builder.AddContent(3, label);
		builder.CloseElement();
		builder.OpenElement(4, "input");
		builder.AddAttribute(5, "class", "form-control");
		builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
			(ChangeEventArgs e) => OnFilterChanged(new PropertyFilter(propertyName, e?.Value?.ToString()))));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Four columns are built: three bound text columns and one locked, fixed-width column that
	/// holds the row action buttons.
	/// </summary>
	private void RenderGridColumns(RenderTreeBuilder builder)
	{
		builder.OpenComponent<GridColumn>(0);
		builder.AddAttribute(1, "Title", "Κωδικός Έγκριτος");
		builder.AddAttribute(2, "Field", "KodikosTaldevel");
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(3);
		builder.AddAttribute(4, "Title", "Όνομα");
		builder.AddAttribute(5, "Field", "Onoma");
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(6);
		builder.AddAttribute(7, "Title", "Περιγραφή");
		builder.AddAttribute(8, "Field", "Perigrafi");
		builder.CloseComponent();

		builder.OpenComponent<GridColumn>(9);
		builder.AddAttribute(10, "Title", "");
		builder.AddAttribute(11, "Field", "Id");
		builder.AddAttribute(12, "Width", "100px");
		builder.AddAttribute(13, "Locked", true);
		// The Telerik template passes the row as object, so it is cast back to the DTO here for
		// the action buttons.
		builder.AddAttribute(14, "Template", (RenderFragment<object>)(context =>
			actions => RenderRowActions(actions, context as TyposYpologismouListDto)));
		builder.CloseComponent();
	}

	private void RenderRowActions(RenderTreeBuilder builder, TyposYpologismouListDto item)
	{
		builder.OpenComponent<NavLink>(0);
		builder.AddAttribute(1, "class", "my-0 btn btn-sm btn-outline-info");
		// For example, a row with Id 7 links to /Diaxeirisi/TyposYpologismou/7.
		builder.AddAttribute(2, "href", $"/Diaxeirisi/TyposYpologismou/{item.Id}");
		builder.AddAttribute(3, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(4, "<i class=\"fas fa-edit\"></i>")));
		builder.CloseComponent();

		builder.OpenElement(5, "button");
		builder.AddAttribute(6, "class", "my-0 btn btn-sm btn-outline-danger");
		// The delete button only records the row id. Nothing is deleted until the user confirms in
		// the dialog.
		builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = item.Id));
		builder.AddMarkupContent(8, "<i class=\"fas fa-trash-alt\"></i>");
		builder.CloseElement();
	}
}
