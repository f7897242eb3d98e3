/*
 * Renders a card with one table row per ErgazomenosOrioYperoriasAnaEidosDto in Model, and saves
 * the rows through OrometrisiHttpService. Each row has hours and minutes inputs whose change
 * callbacks write straight into that row object. BuildRenderTree reads FilteredModel once per
 * render. A missing or empty Data shows a single prompt row and no save button. Saving reads
 * FilteredModel again, sends every row in one update call, and raises OnSaveOriaClicked only when
 * that call returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi.OriaYperorias
{
	[Microsoft.AspNetCore.Components.Layout(typeof(LayoutChooser))]
	public class OriaYperoriasAnaEidosList : ComponentBase
	{
        #region Parameters


		[Microsoft.AspNetCore.Components.Parameter]
		public Subset<ErgazomenosOrioYperoriasAnaEidosDto> Model { get; set; }
		[Microsoft.AspNetCore.Components.Parameter]
		public Microsoft.AspNetCore.Components.EventCallback OnSaveOriaClicked { get; set; }

		
		#endregion
		#region Services
		
		
		
		[Microsoft.AspNetCore.Components.Inject]
		public FrontEnd.ProsopikoApp.Services.OrometrisiHttpService OrometrisiHttpService { get; set; }

		#endregion
        #region Methods

		/// <summary>
		/// Builds a new list from Model.Data on every read, and yields null when Model or its Data
		/// is null. Render and save each read it separately, so the save sends the row objects as
		/// the inputs left them.
		/// </summary>
		public List<ErgazomenosOrioYperoriasAnaEidosDto> FilteredModel => Model?.Data?.ToList();



		public List<Pair<AnthropinoDynamiko.ProsopikoApp.DataModel.TyposYperorias,string>> TypoiYperorias { get; set; }
		
		public AnthropinoDynamiko.ProsopikoApp.DataModel.TyposYperorias SelectedTyposYperorias { get; set; }


		protected override void OnInitialized()
		{
			// Filled once per component instance from EnumHelper for the TyposYperorias enum.
			TypoiYperorias = FenraRo.AnthropinoDynamiko.Utilities.EnumHelper.GetDescriptionsListEnum<AnthropinoDynamiko.ProsopikoApp.DataModel.TyposYperorias>();
		}
              

		private async Task OnSaveClicked()
		{
			// A false result does nothing more: the parent is not told. This handler is only bound
			// to the save button, which is only rendered when rows exist.
			if (await OrometrisiHttpService.UpdateOrioYperoriasAnaEidos(FilteredModel))
			{
				await OnSaveOriaClicked.InvokeAsync();
			}

		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			var rows = FilteredModel;
			// Computed once so the table body and the footer agree. For example, a Data of zero
			// items gives the prompt row and no save button.
			var hasRows = rows != null && rows.Any();

			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "card");
			builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Όρια ανα Είδος Υπερωρίας</h4></div>");

			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "card-body");

			builder.OpenElement(5, "table");
			builder.AddAttribute(6, "class", "table table-bordered border-0");
			builder.AddMarkupContent(7, "<thead><tr><th scope=\"col\" class=\"text-center\">Τύπος Υπερωρίας</th><th scope=\"col\" class=\"text-center\">Είδος Υπερωρίας</th><th scope=\"col\"></th></tr></thead>");

			builder.OpenElement(8, "tbody");
			if (hasRows)
			{
				foreach (var yperoria in rows)
				{
					builder.OpenElement(9, "tr");

					builder.OpenElement(10, "td");
					builder.AddAttribute(11, "class", "text-center");
					// Casts the row's type value to Enum so EnumHelper.GetDescription can supply
					// its display text.
					builder.AddContent(12, EnumHelper.GetDescription((Enum)yperoria.EidosYperoriasTyposYperorias));
					builder.CloseElement();

					builder.OpenElement(13, "td");
					builder.AddAttribute(14, "class", "text-center");
					builder.AddContent(15, yperoria.EidosYperoriasPerigrafi);
					builder.CloseElement();

					builder.OpenElement(16, "td");
					builder.AddAttribute(17, "class", "text-center");
					builder.OpenElement(18, "div");
					builder.AddAttribute(19, "class", "row");

					builder.OpenElement(20, "div");
					builder.AddAttribute(21, "class", "col-6 d-flex flex-column align-items-center");
					builder.AddMarkupContent(22, "<label>Ώρες</label>");
					builder.OpenComponent<TelerikNumericTextBox<int>>(23);
					builder.AddAttribute(24, "Min", 0);
					builder.AddAttribute(25, "Step", 1);
					builder.AddAttribute(26, "Value", yperoria.OresYperoriasView);
					// Creating the callback with this as receiver makes Blazor re-render this
					// component after the new value is written into the row object.
					builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<int>(this, value => yperoria.OresYperoriasView = value));
					// The expression tells the input which property it is bound to, as Blazor form
					// inputs need for field identification and validation.
					builder.AddAttribute(28, "ValueExpression", (Expression<Func<int>>)(() => yperoria.OresYperoriasView));
					builder.CloseComponent();
					builder.CloseElement();

					builder.OpenElement(29, "div");
					builder.AddAttribute(30, "class", "col-6 d-flex flex-column align-items-center");
					builder.AddMarkupContent(31, "<label>Λεπτά</label>");
					builder.OpenComponent<TelerikNumericTextBox<int>>(32);
					builder.AddAttribute(33, "Min", 0);
					// Minutes are capped at 60, while the hours input above has no upper bound.
					// Both start at 0 and step by 1.
					builder.AddAttribute(34, "Max", 60);
					builder.AddAttribute(35, "Step", 1);
					builder.AddAttribute(36, "Value", yperoria.LeptaYperoriasView);
					builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<int>(this, value => yperoria.LeptaYperoriasView = value));
					builder.AddAttribute(38, "ValueExpression", (Expression<Func<int>>)(() => yperoria.LeptaYperoriasView));
					builder.CloseComponent();
					builder.CloseElement();

					// Closes the row div, the action cell and the table row, in that order.
					builder.CloseElement();
					builder.CloseElement();
					builder.CloseElement();
				}
			}
			else
			{
				// colspan 3 matches the three header columns, so the prompt fills the whole row.
				builder.AddMarkupContent(39, "<tr><td class=\"text-center\" colspan=\"3\"><i class=\"fa-solid fa-circle-exclamation warning mr-1\"></i> Παρακαλώ επιλέξτε Τύπο Υπερωρίας </td></tr>");
			}
			// Closes tbody, then the table.
			builder.CloseElement();
			builder.CloseElement();

			if (hasRows)
			{
				builder.OpenElement(40, "div");
				builder.AddAttribute(41, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");
				builder.OpenElement(42, "button");
				builder.AddAttribute(43, "class", "btn btn-primary mb-0 mr-1 px-3");
				builder.AddAttribute(44, "type", "button");
				// Bound as an EventCallback on this component, so it re-renders after
				// OnSaveClicked completes.
				builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
				builder.AddMarkupContent(46, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ ΟΡΙΩΝ");
				builder.CloseElement();
				builder.CloseElement();
			}

			// The footer was opened while card-body was still open, so it sits inside card-body.
			// These two calls close card-body and then the outer card.
			builder.CloseElement();
			builder.CloseElement();
		}

		#endregion
	}
}
