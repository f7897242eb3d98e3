/*
 * A routed Blazor page that shows and edits one employee overtime-limit record, chosen by the
 * route id, and lists that record's per-kind limits once it has been saved. OnInitializedAsync
 * fetches the record through OrometrisiHttpService when the id is positive, or else builds a new
 * one dated now. BuildRenderTree draws the card and binds the employee and date pickers directly
 * to Model. Saving either creates or updates the record, then reloads the per-kind list through
 * LoadOriaAnaEidos, which filters on Model.Id.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi.OriaYperorias;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/OriaYperorias/{OrioYperoriasId:int}")]
public class OrioYperoriasDetail : ComponentBase
{
	/// <summary>
	/// A value of zero or below opens an empty new record instead of fetching one.
	/// </summary>
	[Parameter] public int OrioYperoriasId { get; set; }

	[Inject] public OrometrisiHttpService OrometrisiHttpService { get; set; }
		
	[Inject] public NavigationManager NavigationManager { get; set; }

	/// <summary>
	/// Stays null until OnInitializedAsync finishes, or if the fetch returns null, so the render
	/// code guards every access to it.
	/// </summary>
	public ErgazomenosOrioYperoriasDto Model { get; set; }

	public Subset<ErgazomenosOrioYperoriasAnaEidosDto> OriaAnaEidos { get; set; }

	/// <summary>
	/// True only while OnInitializedAsync runs; it drives the EgLoader overlay. Saving does not set
	/// it.
	/// </summary>
	public bool IsLoading { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Blazor diffs the tree by these sequence numbers, so each position keeps a fixed
		// constant. Gaps between numbers are allowed.
		builder.OpenComponent<EgLoader>(0);
		builder.AddAttribute(1, "IsLoading", IsLoading);
		builder.CloseComponent();

		builder.OpenElement(3, "div");
		builder.AddAttribute(4, "class", "card");

		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", "card-header gradient-header d-flex py-1");
		builder.OpenElement(7, "a");
		builder.AddAttribute(8, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
		builder.AddAttribute(9, "href", "/OriaYperorias");
		builder.AddMarkupContent(10, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
		builder.CloseElement();
		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "class", "card-title mr-auto my-auto");
		builder.OpenElement(14, "h4");
		builder.AddAttribute(15, "class", "card-title py-1 my-auto mr-auto");
		builder.AddMarkupContent(16, "<i class=\"fas fa-file-signature mr-1\"></i>\r\n                ");
		// Evaluates to true only for an unsaved record. While Model is null, null == 0 is false,
		// so the title is built as for an existing record.
		builder.AddContent(17, UIUtils.PageHeaderTitle("Ορίων Υπερωρίας Εργαζομένου", "", Model?.Id == 0));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		if (Model != null)
		{
			builder.OpenElement(18, "div");
			builder.AddAttribute(19, "class", "card-body");
			builder.OpenElement(20, "div");
			builder.AddAttribute(21, "class", "row");

			builder.OpenElement(22, "div");
			builder.AddAttribute(23, "class", "form-group col-md-4");
			builder.OpenComponent<ErgazomenosSearch>(24);
			// The employee can be picked only before the first save.
			builder.AddAttribute(25, "Disabled", Model.Id != 0);
			builder.AddAttribute(26, "Required", true);
			builder.AddAttribute(27, "ShowErgazomenosNavigationButton", true);
			builder.AddAttribute(28, "ErgazomenosSelectedId", (int?)Model.ErgazomenosId);
			builder.AddAttribute(29, "ErgazomenosSelectedIdChanged", EventCallback.Factory.Create<int?>(this, id =>
			{
				// Clearing the selection stores 0 as the employee id.
				Model.ErgazomenosId = id.GetValueOrDefault();
			}));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(31, "div");
			builder.AddAttribute(32, "class", "form-group col-md-4");
			builder.AddMarkupContent(33, "<label>Ημ. Από</label>\r\n                    ");
			builder.OpenComponent<TelerikDatePicker<DateTime>>(34);
			builder.AddAttribute(35, "Class", "form-control");
			builder.AddAttribute(36, "Value", Model.Apo);
			builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value =>
			{
				Model.Apo = value;
			}));
			// Gives the picker the bound member, which form validation needs.
			builder.AddAttribute(38, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.Apo));
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenElement(40, "div");
			builder.AddAttribute(41, "class", "form-group col-md-4");
			builder.AddMarkupContent(42, "<label>Ημ. Εώς</label>\r\n                    ");
			builder.OpenComponent<TelerikDatePicker<DateTime>>(43);
			builder.AddAttribute(44, "Class", "form-control");
			builder.AddAttribute(45, "Value", Model.Eos);
			builder.AddAttribute(46, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value =>
			{
				Model.Eos = value;
			}));
			builder.AddAttribute(47, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.Eos));
			builder.CloseComponent();
			builder.CloseElement();

			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(48, "div");
			builder.AddAttribute(49, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");
			builder.OpenElement(50, "button");
			builder.AddAttribute(51, "class", "btn btn-primary mb-0 mr-1 px-3");
			builder.AddAttribute(52, "type", "button");
			builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
			builder.AddMarkupContent(54, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ\r\n            ");
			builder.CloseElement();
			builder.CloseElement();
		}

		builder.CloseElement();

		// A lifted comparison: a null Model or Id 0 yields false, so the per-kind list appears
		// only for a record that has been saved.
		if (Model?.Id > 0)
		{
			builder.OpenComponent<OriaYperoriasAnaEidosList>(55);
			builder.AddAttribute(56, "Model", OriaAnaEidos);
			// The child component calls this after saving its own rows, so the list is fetched
			// again.
			builder.AddAttribute(57, "OnSaveOriaClicked", EventCallback.Factory.Create(this, LoadOriaAnaEidos));
			builder.CloseComponent();
		}
	}

	protected override async Task OnInitializedAsync()
	{
		IsLoading = true;

		// For example, /OriaYperorias/0 yields a new DTO whose Apo and Eos both hold the current
		// time.
		Model = OrioYperoriasId > 0 ? await OrometrisiHttpService.GetOrioYperoriasById(OrioYperoriasId) :
		        new ErgazomenosOrioYperoriasDto() {Apo = System.DateTime.Now, Eos = System.DateTime.Now};

		if (Model?.Id > 0)
		{
			await LoadOriaAnaEidos();
		}
		
		IsLoading = false;
	}

	private async Task OnSaveClicked()
	{
		// Id 0 marks a record that the server has not stored yet.
		if (Model.Id == 0)
		{
			var result = await OrometrisiHttpService.CreateOrioYperorias(Model);
			if (result != null)
			{
				Model = result;
				// Moves to the new record's route, so the address bar carries its id.
				NavigationManager.NavigateTo($"/OriaYperorias/{result.Id}");
			}
		}
		else
		{
			var result = await OrometrisiHttpService.UpdateOrioYperorias(Model);
			// On a null result, Model keeps the values the user entered.
			if (result != null)
			{
				Model = result;
			}
		}

		// The list reload runs whether or not the create or update returned a result.
		await LoadOriaAnaEidos();
		// Requests a re-render so the new Model and list are drawn.
		StateHasChanged();
	}

	/// <summary>
	/// One request instance is reused across loads, and each load sets its filter and sort again.
	/// </summary>
	public SubsetRequest OriaAnaEidosRequest { get; set; } = new SubsetRequest();

	public async Task LoadOriaAnaEidos()
	{
		// The record id is passed as text; for example, Id 42 becomes "42".
		OriaAnaEidosRequest.AddOrUpdateFilter(new PropertyFilter("ErgazomenosOrioYperoriasId", Model.Id.ToString()));
		OriaAnaEidosRequest.AddOrUpdateSort(new PropertySort("EidosYperoriasTyposYperorias", false));
		
		OriaAnaEidos = await OrometrisiHttpService.GetSubsetOriaYperoriasAnaEidos(OriaAnaEidosRequest);
	}
}
