/*
 * Shows the DaykErgazomenosStoicheioYpologismouProtyponDto rows for one DaykErgazomenosId in a
 * card with a paged, sortable grid, an action split button and a detail modal. Data comes through
 * the base list: OnInitialized adds a filter on DaykErgazomenosId, the grid reads through the base
 * ReadItems, and LoadSubset fills Subset from DaykHttpService using SubsetRequest. The
 * split-button action and each row's checkbox first call the service and then
 * RefreshThroughState(null), so the grid reloads after the server change. A row's view button sets
 * ViewId, which opens the modal. Closing the modal clears ViewId.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
	[Layout(typeof(LayoutChooser))]
	public class DaykErgazomenosStoicheiaYpologismonProtyponList : BaseList<DaykErgazomenosStoicheioYpologismouProtyponDto>
	{
		/// <summary>
		/// Used only as a parameter of the list inside the modal.
		/// </summary>
		[Parameter]
		public int ErgazomenosId { get; set; }
		/// <summary>
		/// Used to build the initial filter and as the argument of the fill action.
		/// </summary>
		[Parameter]
		public int DaykErgazomenosId { get; set; }
		[Inject]
		private DaykHttpService DaykHttpService { get; set; } = default!;

		/// <summary>
		/// Holds the modal state: null means closed. The row view button sets it and ModalClosed
		/// clears it.
		/// </summary>
		private int? ViewId { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The card is drawn only after LoadSubset has assigned Subset. The modal below is
			// drawn in every case.
			if (Subset != null)
			{
				// Sequence numbers stay fixed per source position and are unique across this
				// class, including the nested fragments (8, 10–13, 27–56, 69–71), so the diff can
				// match frames between renders. Do not reuse or reorder them.
				builder.OpenElement(0, "div");
				builder.AddAttribute(1, "class", "card");
				builder.OpenElement(2, "div");
				builder.AddAttribute(3, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
				builder.AddMarkupContent(4, "<h4 class=\"card-title\"><i class=\"fas fa-file-invoice\"></i> Στοιχεία Αποδοχών Καρτέλας Εργαζομένου\r\n            </h4>");
				builder.OpenComponent<TelerikSplitButton>(5);
				builder.AddAttribute(6, "Class", "btn");
				builder.AddAttribute(7, "SplitButtonContent", (RenderFragment)(content => content.AddMarkupContent(8, "Ενέργειες")));
				builder.AddAttribute(9, "SplitButtonItems", (RenderFragment)BuildSplitButtonItems);
				builder.CloseComponent();
				builder.CloseElement();

				builder.OpenElement(15, "div");
				builder.AddAttribute(16, "class", "card-body");
				builder.OpenComponent<TelerikGrid<DaykErgazomenosStoicheioYpologismouProtyponDto>>(17);
				builder.AddAttribute(18, "Pageable", true);
				builder.AddAttribute(19, "Sortable", true);
				builder.AddAttribute(20, "Resizable", true);
				builder.AddAttribute(21, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
				// Page size and page are bound two-way to the base-class SelectedPageSize and
				// CurrentPage, so grid paging changes write back into the list state.
				builder.AddAttribute(22, "PageSize", SelectedPageSize);
				builder.AddAttribute(23, "PageSizeChanged", EventCallback.Factory.Create<int>(this, (int value) => SelectedPageSize = value));
				builder.AddAttribute(24, "Page", CurrentPage);
				builder.AddAttribute(25, "PageChanged", EventCallback.Factory.Create<int>(this, (int value) => CurrentPage = value));
				builder.AddAttribute(26, "GridColumns", (RenderFragment)BuildGridColumns);
				// Stores the rendered grid instance in the base Grid member.
				builder.AddComponentReferenceCapture(57, value => Grid = (TelerikGrid<DaykErgazomenosStoicheioYpologismouProtyponDto>)value);
				builder.CloseComponent();
				builder.OpenComponent<EgMultiToggleButton>(59);
				// Offers AvailablePageSizes and forwards the chosen size to the base
				// PageSizeChanged.
				builder.AddAttribute(60, "Data", AvailablePageSizes);
				builder.AddAttribute(61, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
				builder.AddAttribute(62, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async (EgMultiToggleButtonEventArgs ps) => await PageSizeChanged(ps)));
				builder.CloseComponent();
				builder.CloseElement();
				builder.CloseElement();
			}

			builder.OpenComponent<Modal>(63);
			builder.AddAttribute(64, "Title", "Διαστήματα που το Στοιχείο είναι ενεργό στα Στοιχεία του Εργαζομένου");
			builder.AddAttribute(65, "FixedWidth", "90%");
			// The open state is derived from ViewId. For example, ViewId 7 opens the modal and
			// null closes it.
			builder.AddAttribute(66, "IsOpen", ViewId.HasValue);
			// The bool argument is ignored; any close simply clears ViewId.
			builder.AddAttribute(67, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => ViewId = null));
			builder.AddAttribute(68, "ChildContent", (RenderFragment)BuildModalContent);
			builder.CloseComponent();
		}

		private void BuildSplitButtonItems(RenderTreeBuilder builder)
		{
			builder.OpenComponent<SplitButtonItem>(10);
			builder.AddAttribute(11, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnFillStoicheiaYpologismonProtyponClicked));
			builder.AddAttribute(12, "ChildContent", (RenderFragment)(content =>
				content.AddMarkupContent(13, "\r\n                        Ενημέρωση Στοιχείων Αποδοχών απο την καρτέλα του Εργαζομένου\r\n                    ")));
			builder.CloseComponent();
		}

		private void BuildGridColumns(RenderTreeBuilder builder)
		{
			builder.OpenComponent<GridColumn>(27);
			builder.AddAttribute(28, "Field", "SymmetecheiStonYpologismoTonProtypon");
			builder.AddAttribute(29, "Title", "Συμμετέχει στον Υπολογισμό Προτύπων");
			builder.AddAttribute(30, "Template", (RenderFragment<object>)BuildSymmetexeiTemplate);
			builder.CloseComponent();
			builder.OpenComponent<GridColumn>(37);
			builder.AddAttribute(38, "Field", "StoicheioPerigrafi");
			builder.AddAttribute(39, "Title", "Στοιχείο");
			builder.CloseComponent();
			builder.OpenComponent<GridColumn>(41);
			builder.AddAttribute(42, "Field", "TyposOmadaPerigrafi");
			builder.AddAttribute(43, "Title", "Τύπος");
			builder.CloseComponent();
			builder.OpenComponent<GridColumn>(45);
			builder.AddAttribute(46, "Field", "OmadaPerigrafi");
			builder.AddAttribute(47, "Title", "Ομάδα");
			builder.CloseComponent();
			builder.OpenComponent<GridColumn>(49);
			builder.AddAttribute(50, "Field", "Id");
			builder.AddAttribute(51, "Title", "");
			builder.AddAttribute(52, "Template", (RenderFragment<object>)BuildViewTemplate);
			builder.CloseComponent();
		}

		private RenderFragment BuildSymmetexeiTemplate(object context) => builder =>
		{
			// The `as` cast yields null for a context that is not this DTO, and the `!` uses below
			// would then throw a NullReferenceException.
			var item = context as DaykErgazomenosStoicheioYpologismouProtyponDto;
			builder.OpenComponent<TelerikCheckBox<bool>>(31);
			// Sends the row Id, not the checkbox value, to the service, and then reloads the list.
			builder.AddAttribute(32, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnSymmetexeiChanged(item!.Id)));
			builder.AddAttribute(33, "Value", item!.SymmetecheiStonYpologismoTonProtypon);
			// Also updates the local item, so the checkbox reflects the click without waiting for
			// the reload.
			builder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => item.SymmetecheiStonYpologismoTonProtypon = value));
			// Gives the bound component the expression for the value it edits, alongside Value and
			// ValueChanged.
			builder.AddAttribute(35, "ValueExpression", (Expression<Func<bool>>)(() => item.SymmetecheiStonYpologismoTonProtypon));
			builder.CloseComponent();
		};

		private RenderFragment BuildViewTemplate(object context) => builder =>
		{
			var item = context as DaykErgazomenosStoicheioYpologismouProtyponDto;
			builder.OpenElement(53, "button");
			builder.AddAttribute(54, "class", "btn btn-sm btn-primary m-0");
			// Stores the row's EidosSymvasisStoicheioMisthodosiasId rather than its Id, so the
			// modal lists data for that key.
			builder.AddAttribute(55, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ViewId = item!.EidosSymvasisStoicheioMisthodosiasId));
			builder.AddMarkupContent(56, "<i class=\"fa-solid fa-eye\"></i>");
			builder.CloseElement();
		};

		private void BuildModalContent(RenderTreeBuilder builder)
		{
			builder.OpenComponent<StoicheiaSthnSymvasiList>(69);
			builder.AddAttribute(70, "ErgazomenosId", ErgazomenosId);
			// Precondition: ViewId must have a value whenever this fragment renders, because
			// .Value throws InvalidOperationException on null.
			builder.AddAttribute(71, "EidosSymvasisStoicheioMisthodosiasId", ViewId!.Value);
			builder.CloseComponent();
		}

		protected override void OnInitialized()
		{
			// The filter value is the id as text, so 42 becomes "42". It is added once at
			// initialization, so a later parameter change does not replace it.
			InitialFilters.Add(new PropertyFilter("DaykErgazomenosId", DaykErgazomenosId.ToString()));
		}

		private async Task OnFillStoicheiaYpologismonProtyponClicked()
		{
			// The refresh must follow the awaited server call, or the grid would show rows from
			// before the fill.
			await DaykHttpService.FillStoicheiaYpologismonProtypon(DaykErgazomenosId);
			await RefreshThroughState(null);
		}

		private async Task OnSymmetexeiChanged(int stoicheioYpologismouProtypon)
		{
			await DaykHttpService.ExereiteApoTonYpologismoChanged(stoicheioYpologismouProtypon);
			await RefreshThroughState(null);
		}
		public override async Task LoadSubset()
		{
			// Assumes the base list has prepared SubsetRequest before it calls this method. The
			// result replaces Subset, which gates the card rendering.
			Subset = await DaykHttpService.GetSubsetDaykStoicheiaYpologismonProtypon(SubsetRequest!);
		}
	}
}
