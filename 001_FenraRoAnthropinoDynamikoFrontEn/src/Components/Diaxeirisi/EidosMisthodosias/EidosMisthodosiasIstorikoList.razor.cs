/*
 * Shows the history entries of one payroll-type record in a Telerik grid, with a button to add an
 * entry and per-row buttons to edit or delete one. The grid's OnRead goes to the inherited
 * ReadItems, and LoadSubset fetches a page through the HTTP service using the inherited
 * SubsetRequest, which is seeded with a sort on ImerominiaApo and a filter on EidosMisthodosiasId.
 * Two properties drive the popups. A non-null EditModel opens the detail modal, and a non-null
 * IdToDelete shows the delete confirmation. Clearing either one closes its popup.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EidosMisthodosias
{
    [Layout(typeof(LayoutChooser))]
    public class EidosMisthodosiasIstorikoList : BaseList<EidosMisthodosiasIstorikoDto>
    {
        #region Parameters 
		/// <summary>
		/// Read in OnInitialized to build the filter, and again at each render when the add button
		/// creates a new entry.
		/// </summary>
		[Parameter]
        public int EidosMisthodosiasId { get; set; }
        #endregion

		#region Services
        [Inject]
        public EidosMisthodosiasIstorikoHttpService EidosMisthodosiasIstorikoHttpService { get; set; }
        #endregion

		/// <summary>
		/// Starts empty and is rebuilt on each edit or add click before the modal opens.
		/// </summary>
		public String ModalTitle { get; set; } = "";
        
        /// <summary>
        /// Non-null means the modal is open. It is cleared when the modal closes or the detail
        /// component reports a saved change.
        /// </summary>
        public EidosMisthodosiasIstorikoDto EditModel { get; set; }
        
        /// <summary>
        /// Set by a row's trash button. While it has a value the confirmation dialog is visible.
        /// </summary>
        public int? IdToDelete { get; set; }

		/// <summary>
		/// The id is turned into a string for the filter, so an EidosMisthodosiasId of 7 filters on
		/// "7".
		/// </summary>
		protected override void OnInitialized()
        {
            base.InitialSorts.Add(new PropertySort("ImerominiaApo", true));
            base.InitialFilters.Add(new PropertyFilter("EidosMisthodosiasId", System.Convert.ToString(EidosMisthodosiasId)));
        }               

        /// <summary>
        /// Replaces the inherited Subset with the page returned for the current SubsetRequest.
        /// </summary>
        public async override Task LoadSubset()
        {
            base.Subset = await EidosMisthodosiasIstorikoHttpService.GetListSubset(base.SubsetRequest);
            // The fetch completes asynchronously, so a re-render is requested explicitly to show
            // the new rows.
            base.StateHasChanged();
        }

        public void OnEditIstorikoModalClicked(EidosMisthodosiasIstorikoDto item)
        {
			// The code suffix appears only when KodikosTaldevel is non-empty, so a new entry gets
			// the bare "Επεξεργασία " title.
			ModalTitle = "Επεξεργασία " + (!string.IsNullOrEmpty(item.KodikosTaldevel) ? "(Κωδικός Velmora Ιστορικού: " + item.KodikosTaldevel + ")" : "");
            // The modal's IsOpen is computed from EditModel, so this assignment plus the re-render
            // below opens it for this item.
            EditModel = item;
            StateHasChanged();
        }
       
        /// <summary>
        /// Runs when the dialog confirms. The id is cleared and the grid reloaded even when no id
        /// was set, which also hides the dialog.
        /// </summary>
        public async Task DeleteRow()
        {
            if (IdToDelete != null)
            {
                await EidosMisthodosiasIstorikoHttpService.Delete(IdToDelete.Value);
            }
            
            IdToDelete = null;
            ReloadGridData();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The add button passes a new DTO that has only EidosMisthodosiasId set. Its
            // KodikosTaldevel is empty, so the modal gets the bare title.
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "class", "btn btn-primary mb-2");
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditIstorikoModalClicked(new EidosMisthodosiasIstorikoDto { EidosMisthodosiasId = EidosMisthodosiasId })));
            builder.AddMarkupContent(4, "<i class=\"fas fa-plus\"></i> Προσθήκη\r\n");
            builder.CloseElement();

            // Rows are not bound directly. The grid asks for each page through OnRead, and page
            // size comes from the inherited SelectedPageSize.
            builder.OpenComponent<TelerikGrid<EidosMisthodosiasIstorikoDto>>(5);
            builder.AddAttribute(6, "EnableLoaderContainer", false);
            builder.AddAttribute(7, "Resizable", true);
            builder.AddAttribute(8, "Pageable", true);
            builder.AddAttribute(9, "Sortable", true);
            builder.AddAttribute(10, "PageSize", SelectedPageSize);
            builder.AddAttribute(11, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(12, "Width", "100%");
            builder.AddAttribute(13, "ScrollMode", GridScrollMode.Scrollable);
            builder.AddAttribute(14, "GridColumns", (RenderFragment)BuildGridColumns);
            // Stores the rendered grid instance in the inherited Grid property.
            builder.AddComponentReferenceCapture(15, value => Grid = (TelerikGrid<EidosMisthodosiasIstorikoDto>)value);
            builder.CloseComponent();

            // Open state is derived from EditModel on every render. ModalClosed resets EditModel
            // so the next render keeps the modal shut.
            builder.OpenComponent<Modal>(16);
            builder.AddAttribute(17, "Title", ModalTitle);
            builder.AddAttribute(18, "FixedWidth", "70%");
            builder.AddAttribute(19, "IsOpen", EditModel != null);
            builder.AddAttribute(20, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { EditModel = null; }));
            builder.AddAttribute(21, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<EidosMisthodosiasIstorikoDetail>(0);
                childBuilder.AddAttribute(1, "Model", EditModel);
                // After the detail component reports a change, the modal is closed and the grid
                // reloaded so the list shows the saved data.
                childBuilder.AddAttribute(2, "OnSubsetChanged", EventCallback.Factory.Create(this, () =>
                {
                    EditModel = null;
                    ReloadGridData();
                }));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<ConfirmationDialog>(22);
            builder.AddAttribute(23, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
            builder.AddAttribute(24, "Visible", IdToDelete.HasValue);
            // Cancelling only clears the pending id, which hides the dialog without calling the
            // service.
            builder.AddAttribute(25, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(26, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Ιστορικό;");
            builder.AddAttribute(27, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Each AddGridColumn call opens its own region at sequences 0 through 11. The Id column
        /// below continues at 12 on this builder, so its numbers must not collide with those.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder builder)
        {
            AddGridColumn(builder, 0, "ImerominiaApo", "Ημ. Από", "100px",
                context => b => b.AddContent(0, (context as EidosMisthodosiasIstorikoDto).ImerominiaApo.ToString("dd/MM/yyyy")));
            AddGridColumn(builder, 1, "ImerominiaEos", "Ημ. Έως", "100px",
                context => b => b.AddContent(0, (context as EidosMisthodosiasIstorikoDto).ImerominiaEos?.ToString("dd/MM/yyyy")));
            AddGridColumn(builder, 2, "EapTyposApodoxonId", "ΕΑΠ Τύπος Αποδοχών", "100px");
            AddGridColumn(builder, 3, "IkaTyposApodochonId", "ΑΠΔ Τύπος Αποδοχών", "100px");
            AddGridColumn(builder, 4, "FmyTyposApodoxonId", "ΦΜΥ Τύπος Αποδοχών", "100px");
            AddGridColumn(builder, 5, "EnasYpologismosAnaMina", "Ένας Υπολογισμός ανα Μήνα", "240px", BoolTemplate(x => x.EnasYpologismosAnaMina));
            AddGridColumn(builder, 6, "YpologismosMonoAnaMina", "Υπολογισμός μόνο ανα Μήνα", "280px", BoolTemplate(x => x.YpologismosMonoAnaMina));
            AddGridColumn(builder, 7, "EcheiImeresAsfalisis", "Έχει Ημέρες Ασφάλισης", "240px", BoolTemplate(x => x.EcheiImeresAsfalisis));
            AddGridColumn(builder, 8, "EcheiApergia", "Έχει Απεργία", "300px", BoolTemplate(x => x.EcheiApergia));
            AddGridColumn(builder, 9, "EcheiApousia", "Έχει Απουσία", "260px", BoolTemplate(x => x.EcheiApousia));
            AddGridColumn(builder, 10, "EcheiApodochesAstheneias", "Έχει Αποδοχές Ασθένειας", "310px", BoolTemplate(x => x.EcheiApodochesAstheneias));
            AddGridColumn(builder, 11, "EinaiApodochesAstheneias", "Είναι Αποδοχές Ασθένειας", "320px", BoolTemplate(x => x.EinaiApodochesAstheneias));

            // A locked column that holds the edit and delete buttons instead of the Id value.
            builder.OpenComponent<GridColumn>(12);
            builder.AddAttribute(13, "Field", "Id");
            builder.AddAttribute(14, "Title", "");
            builder.AddAttribute(15, "Width", "100px");
            builder.AddAttribute(16, "Locked", true);
            builder.AddAttribute(17, "Template", (RenderFragment<object>)ActionButtons);
            builder.CloseComponent();
        }

        /// <summary>
        /// The grid passes each row as object, so it is cast back to the DTO. The lambdas capture
        /// that row for its buttons.
        /// </summary>
        private RenderFragment ActionButtons(object context) => builder =>
        {
            var item = context as EidosMisthodosiasIstorikoDto;

            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "class", "my-0 btn btn-sm btn-outline-primary");
            builder.AddAttribute(2, "type", "button");
            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditIstorikoModalClicked(item)));
            builder.AddMarkupContent(4, "<i class=\"fas fa-edit\"></i>");
            builder.CloseElement();

            builder.OpenElement(5, "button");
            builder.AddAttribute(6, "class", "ml-1 my-0 btn btn-sm btn-outline-danger");
            builder.AddAttribute(7, "type", "button");
            // Only records which row to delete. The actual delete waits for confirmation in
            // DeleteRow.
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IdToDelete = item.Id; }));
            builder.AddMarkupContent(9, "<i class=\"fas fa-trash-alt\"></i>");
            builder.CloseElement();
        };

        /// <summary>
        /// The result is wrapped as MarkupString so the icon HTML is rendered as markup rather than
        /// escaped text. A true value shows a check icon and a false value shows a cross.
        /// </summary>
        private static RenderFragment<object> BoolTemplate(Func<EidosMisthodosiasIstorikoDto, bool> selector) =>
            context => builder => builder.AddContent(0, (MarkupString)(selector(context as EidosMisthodosiasIstorikoDto) ? "<i class='fas fa-check'></i>" : "<i class='fas fa-times'></i>"));

        /// <summary>
        /// A region restarts sequence numbering, so every column can use 0 to 4 inside. Without a
        /// template the grid's own display of the field is used.
        /// </summary>
        private static void AddGridColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width, RenderFragment<object> template = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<GridColumn>(0);
            builder.AddAttribute(1, "Field", field);
            builder.AddAttribute(2, "Title", title);
            builder.AddAttribute(3, "Width", width);
            if (template != null)
            {
                builder.AddAttribute(4, "Template", template);
            }
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
