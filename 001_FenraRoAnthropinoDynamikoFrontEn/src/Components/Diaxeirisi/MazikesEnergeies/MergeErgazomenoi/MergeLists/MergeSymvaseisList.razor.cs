/*
 * Shows the contracts of the employees being merged side by side in one table, with one column per
 * contract, grouped under the id of the employee who owns it. Assigning the Symvaseis parameter
 * regroups the list into a dictionary keyed by ErgazomenosId. Every row then walks that same
 * dictionary, so header cells and data cells stay aligned column by column. Each column's checkbox
 * switches the contract's MergeAction between Move and NoAction directly on the item the parent
 * supplied.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi.MergeLists;

[Layout(typeof(LayoutChooser))]
public class MergeSymvaseisList : ComponentBase
{
	[Parameter]
	public List<EntityInfo<SimvasiMergeInfoDto>> Symvaseis
	{
		get => _symvaseis;
		// The setter rebuilds the grouping on every assignment, so a new list from the parent is
		// reflected at the next render without any other hook.
		set
		{
			_symvaseis = value;

			_BuildGroupedList();
		}
	}
	
	private List<EntityInfo<SimvasiMergeInfoDto>> _symvaseis;

	private Dictionary<int, List<EntityInfo<SimvasiMergeInfoDto>>> groupedSymvaseis = new();

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<div class=\"alert alert-warning\" role=\"alert\"><p class=\"mb-0\">Οι Συμβάσεις οι οποίες έχουν χρησιμοποιηθεί σε Υπολογισμούς Μισθοδοσίας θα μεταφερθούν υποχρεωτικά.</p></div>");

		builder.OpenElement(1, "div");
		builder.AddAttribute(2, "class", "table-responsive");
		builder.OpenElement(3, "table");
		builder.AddAttribute(4, "class", "table table-bordered");

		builder.OpenElement(5, "tr");
		builder.AddMarkupContent(6, "<th></th>");
		// Every loop over groupedSymvaseis must visit groups and items in the same order, because
		// cells are matched to columns only by their position.
		foreach (var group in groupedSymvaseis)
		{
			builder.OpenElement(7, "th");
			builder.AddAttribute(8, "class", "border");
			// The employee header spans all of that employee's contract columns; an employee with
			// 3 contracts gets colspan 3.
			builder.AddAttribute(9, "colspan", group.Value.Count);
			builder.AddContent(10, "Εργαζόμενος με Id ");
			builder.AddContent(11, group.Key);
			builder.CloseElement();
		}
		builder.CloseElement();

		builder.OpenElement(12, "tr");
		builder.AddMarkupContent(13, "<th>#</th>");
		foreach (var group in groupedSymvaseis)
		{
			for (int index = 0; index < group.Value.Count; index++)
			{
				var item = group.Value[index];

				builder.OpenElement(14, "th");
				builder.AddAttribute(15, "class", "border");
				builder.OpenElement(16, "span");
				builder.AddContent(17, "Σύμβαση #");
				// The index restarts for each group, so each employee's contracts are numbered
				// from 1.
				builder.AddContent(18, index + 1);
				builder.CloseElement();
				builder.OpenComponent<TelerikCheckBox<bool>>(19);
				builder.AddAttribute(20, "Class", "ml-2 p-0");
				builder.AddAttribute(21, "Value", item.MergeAction == MergeAction.Move);
				// The checkbox's new value is ignored and the handler simply flips the current
				// action, so the box follows the item's state.
				builder.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<bool>(this, _ => OnMergeActionChanged(item)));
				// A contract with any payroll calculations has its checkbox disabled, so the user
				// cannot change its action.
				builder.AddAttribute(23, "Enabled", item.Entity.PlithosYpologismonMisthodosias == 0);
				builder.CloseComponent();
				builder.CloseElement();
			}
		}
		builder.CloseElement();

		// Each row gets its own outer sequence number, and RenderRow opens a region for it, so the
		// numbers used inside RenderRow can repeat from row to row.
		RenderRow(builder, 24, "Είδος Απασχόλησης", (b, s) => b.AddContent(0, EnumHelper.GetDescription(s.EidosApascholisis)));
		RenderRow(builder, 25, "Είδος Εργαζομένου", (b, s) => b.AddContent(0, EnumHelper.GetDescription(s.EidosErgazomenou)));
		RenderRow(builder, 26, "Είδος Σύμβασης", (b, s) => b.AddContent(0, s.EidosSymvasisPerigrafi));
		RenderRow(builder, 27, "Έως", (b, s) => b.AddContent(0, s.Eos?.ToString("dd/MM/yyyy")));
		RenderRow(builder, 28, "Στοιχεία Σύμβασης", (b, s) => RenderLines(b, s.StoicheiaSymvasis));
		RenderRow(builder, 29, "Στοιχεία Ταμείων", (b, s) => RenderLines(b, s.StoicheiaTameion));
		RenderRow(builder, 30, "Παράμετροι Υπολογισμού Μισθοδοσίας", (b, s) => RenderLines(b, s.ParametroiYpologismouMisthodosias));
		RenderRow(builder, 31, "Στοιχεία Μισθοδοσίας", (b, s) => RenderCount(b, s.PlithosStoicheiaMisthodosias));
		RenderRow(builder, 32, "Υπολογισμοί Μισθοδοσίας", (b, s) => RenderCount(b, s.PlithosYpologismonMisthodosias));
		RenderRow(builder, 33, "Υπολογισμοί Προσωπικού", (b, s) => RenderCount(b, s.PlithosYpologismonProsopikou));
		RenderRow(builder, 34, "Αναδρομικά", (b, s) => RenderCount(b, s.PlithosAnadromikon));
		RenderRow(builder, 35, "Δάνεια", (b, s) => RenderCount(b, s.PlithosDaneion));

		builder.CloseElement();
		builder.CloseElement();
	}

	private void RenderRow(RenderTreeBuilder builder, int sequence, string title, Action<RenderTreeBuilder, SimvasiMergeInfoDto> renderCell)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "tr");
		builder.OpenElement(1, "th");
		builder.AddAttribute(2, "class", "border");
		builder.AddAttribute(3, "scope", "row");
		builder.AddContent(4, title);
		builder.CloseElement();
		foreach (var group in groupedSymvaseis)
		{
			foreach (var symvasi in group.Value)
			{
				builder.OpenElement(5, "td");
				builder.AddAttribute(6, "class", "border");
				// This inner region gives each cell delegate its own numbering space, so
				// RenderLines and RenderCount can start at 0 even when they emit several frames.
				builder.OpenRegion(7);
				renderCell(builder, symvasi.Entity);
				builder.CloseRegion();
				builder.CloseElement();
			}
		}
		builder.CloseElement();
		builder.CloseRegion();
	}

	private static void RenderLines(RenderTreeBuilder builder, IEnumerable<string> lines)
	{
		// The sequence of lines must not be null, because iterating a null sequence throws.
		foreach (var line in lines)
		{
			builder.OpenElement(0, "div");
			builder.AddContent(1, line);
			builder.CloseElement();
		}
	}

	private static void RenderCount(RenderTreeBuilder builder, int count)
	{
		builder.AddContent(0, "Πλήθος: ");
		builder.AddContent(1, count);
	}

	private void _BuildGroupedList()
	{
		// A null list produces an empty dictionary, so the table shows only its row titles and no
		// contract columns.
		if (_symvaseis != null)
		{
			groupedSymvaseis = _symvaseis
				.GroupBy(l => l.Entity.ErgazomenosId)
				.ToDictionary(x => x.Key, l => l.ToList());
		}
		else
		{
			groupedSymvaseis = new();
		}
	}
	
	/// <summary>
	/// The item is the same object held in the parent's list, so the parent sees the changed action
	/// without a callback; StateHasChanged re-renders the table so the checkbox shows the new
	/// value.
	/// </summary>
	private void OnMergeActionChanged(EntityInfo<SimvasiMergeInfoDto> item)
	{
		if (item.MergeAction == MergeAction.Move)
		{
			item.MergeAction = MergeAction.NoAction;
		}
		else
		{
			item.MergeAction = MergeAction.Move;
		}
		
		StateHasChanged();
	}
}
