/*
 * A routed Blazor page that creates or edits one special-form template record, with a render tree
 * built by hand instead of from Razor markup. OnInitializedAsync loads the lookup lists first. It
 * then either fetches the record for a positive route id or starts from an empty DTO, and works
 * out which target filter applies. Every input writes straight into Model through its ValueChanged
 * callback. Two modals feed Model as well: one picks a payroll template item, the other edits the
 * form-specific data object. OnSaveClicked sends Model to Create or Update and swaps in the
 * returned DTO, and IsEditable switches every input to read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.EidikesFormes;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.ProtypoEidikisFormasAnalysis
{ 
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/ProtypoEidikisFormasAnalysis/{ProtypoEidikisFormasAnalysisId:int}")]
    public class ProtypoEidikisFormasAnalysisDetail: ComponentBase
    {
        [Parameter] public int ProtypoEidikisFormasAnalysisId { get; set; }
        [Inject] public ProtypoEidikisFormasAnalysisHttpService ProtypoEidikisFormasAnalysisHttpService { get; set; }
        [Inject] public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// Model stays null until OnInitializedAsync finishes, and BuildRenderTree skips the whole
        /// card while it is null.
        /// </summary>
        public ProtypoEidikisFormasAnalysiDetailDto Model { get; set; }
        /// <summary>
        /// These three lists are the data sources for the combo boxes and are loaded once at
        /// initialization.
        /// </summary>
        public List<Pair<EidikiFormaYpologismou, string>> EidikiFormaYpologismouPairs { get; set; }
        public List<Pair<int, string>> ProtypaMisthodosias { get; set; }
        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
        /// <summary>
        /// The keys 1, 2 and 3 must match the cases in BuildFiltroRow and the order of checks in
        /// OnInitializedAsync. They pick which of ProtypoMisthodosiasId, EidosSymvasisId or
        /// ErgazomenosId the record targets.
        /// </summary>
        public List<Pair<int, string>> FiltroProtypou { get; set; } = new()
        {
			new(1, "Πρότυπο Μισθοδοσίας"),
            new(2, "Είδος Σύμβασης"),
            new(3, "Εργαζόμενος")
        };
        /// <summary>
        /// The append buttons set these flags to open the two modals. Each modal's ModalClosed
        /// callback and its own button set them back.
        /// </summary>
        public bool IsAddProtypoModalOpen { get; set; } = false;
        public bool IsEidikiFormaModalOpen { get; set; } = false;
        /// <summary>
        /// A record with a KodikosTaldevel value is read-only. Every combo box, date picker and
        /// switch is then disabled, the footer with the save button is not rendered, and the append
        /// buttons that depend on this flag are hidden.
        /// </summary>
        public bool IsEditable => !Model.KodikosTaldevel.HasValue;
        /// <summary>
        /// While this is null, the filter row shows only the selector and no second field.
        /// </summary>
        public int? SelectedFiltro { get; set; } = null;

        /// <summary>
        /// The lookups are awaited one after another before the record is fetched, so every combo
        /// box already has its data on the first render that shows the card.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            EidikiFormaYpologismouPairs = EnumHelper.GetDescriptionsListEnum<EidikiFormaYpologismou>();
            ProtypaMisthodosias = await PairsMisthodosiaHttpService.GetProtypaMistodosiasAsync();
            EidiSymvasis = await PairsMisthodosiaHttpService.GetEidiSymvasisBaseCached();
            if (ProtypoEidikisFormasAnalysisId > 0)
            {
                Model = await ProtypoEidikisFormasAnalysisHttpService.GetById(ProtypoEidikisFormasAnalysisId);

                // The first id that has a value decides the filter. For example, a record with
                // both ProtypoMisthodosiasId and ErgazomenosId set gets filter 1. A record with
                // none of them set leaves SelectedFiltro null.
                if (Model.ProtypoMisthodosiasId.HasValue)
                    SelectedFiltro = 1;
                else if (Model.EidosSymvasisId.HasValue)
                    SelectedFiltro = 2;
				else if (Model.ErgazomenosId.HasValue)
					SelectedFiltro = 3;
			}
            else
                Model = new ProtypoEidikisFormasAnalysiDetailDto();

            StateHasChanged();
        }

		public async Task OnSaveClicked()
		{
			// An Id of zero means the record has never been saved, so it is created rather than
			// updated.
			if (Model.Id == 0)
			{
				var result = await ProtypoEidikisFormasAnalysisHttpService.Create(Model);
				Console.WriteLine($"rslt: {result}");
				// A null result leaves Model as it is, so the user's unsaved input stays on
				// screen. On success the page navigates to the new record's own route so that the
				// URL carries the new Id.
				if (result != null)
				{
					Model = result;
					NavigationManager.NavigateTo($"/Diaxeirisi/ProtypoEidikisFormasAnalysis/{Model.Id}");
				}
			}
			else
			{
				var result = await ProtypoEidikisFormasAnalysisHttpService.Update(Model);

				if(result != null)
				{
					// Replacing Model with the returned DTO makes the form show what the service
					// sent back, not what the user typed.
					Model = result;
				}
			}

			StateHasChanged();
		}

        /// <summary>
        /// This is raised by the list inside the template-item modal. It copies the item's Id and
        /// its Syntomografia, and that description then appears in the read-only text box and in
        /// the header title. It does not close the modal; the modal's Προσθήκη button does that.
        /// </summary>
        private void InsertSelectedProtypo(StoicheioMisthodosiasProtypoListDto selectedStoicheioMisthodosiasProtypo)
        {
            Model.StoicheioMisthodosiasProtypoId = selectedStoicheioMisthodosiasProtypo.Id;
            Model.StoicheioMisthodosiasProtypoPerigrafi = selectedStoicheioMisthodosiasProtypo.Syntomografia;
            StateHasChanged();
        }

        /// <summary>
        /// This runs as the OnChange of the filter selector. It clears all three target ids so that
        /// only the one matching the new filter can be set. Switching from 1 to 3, for example,
        /// drops ProtypoMisthodosiasId.
        /// </summary>
        private void OnFiltroProtypouChanged()
        {
            Model.ProtypoMisthodosiasId = null;
            Model.EidosSymvasisId = null;            
			Model.ErgazomenosId = null;
			StateHasChanged();
        }

        /// <summary>
        /// The data object is created only when none exists, so opening the modal again keeps the
        /// earlier input. Its concrete type follows the chosen form kind. Any other kind leaves it
        /// null, and the modal content then renders nothing but stays open.
        /// </summary>
        private void OnDedomenaFormasAnalisisModalOpen()
        {
            if(Model.DedomenaEidikisFormasAnalysis == null)
            {
				switch (Model.EidikiFormaYpologismou)
				{
					case EidikiFormaYpologismou.FormaΑnalysis:
						Model.DedomenaEidikisFormasAnalysis = new DedomenaFormasAnalysisDto();
						break;
					case EidikiFormaYpologismou.ExodaParastasis:
						Model.DedomenaEidikisFormasAnalysis = new DedomenaFormasExodonParastasis();
						break;
					default:
						break;
				}
			}

            IsEidikiFormaModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// The EidikiFormaAnalysis component raises this with the edited data, which replaces the
        /// object held on Model.
        /// </summary>
        public void OnDedomenaFormasAnalisisChanged(DedomenaFormasAnalysisBaseDto DedomenaDto)
        {  
			Model.DedomenaEidikisFormasAnalysis = DedomenaDto as DedomenaFormasAnalysisDto;
            StateHasChanged();
        }

        /// <summary>
        /// Each helper opens a region, so its sequence numbers restart at zero without clashing
        /// with the caller's. The diff pairs frames by sequence, so the numbers must stay fixed per
        /// position. Both modals are emitted even while Model is null, and their IsOpen flags
        /// decide visibility.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "card my-0");
                BuildHeader(builder);
                BuildBody(builder);
                // Read-only records get no footer, so they have no save button at all.
                if (IsEditable)
                    BuildFooter(builder);
                builder.CloseElement();
            }

            BuildProtypoModal(builder);
            BuildEidikiFormaModal(builder);
        }

        /// <summary>
        /// The back arrow is a plain link to the list route. The title helper receives the template
        /// description and whether the record is still new (Id of zero).
        /// </summary>
        private void BuildHeader(RenderTreeBuilder builder)
        {
            builder.OpenRegion(2);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-header gradient-header d-flex py-1");

            builder.OpenElement(2, "a");
            builder.AddAttribute(3, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(4, "href", "/Diaxeirisi/ProtypoEidikisFormasAnalysis");
            builder.AddMarkupContent(5, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "card-title mr-auto my-auto");
            builder.OpenElement(8, "h4");
            builder.AddAttribute(9, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(10, "<i class=\"fas fa-file-signature mr-1\"></i>\r\n");
            builder.AddContent(11, UIUtils.PageHeaderTitle("Πρότυπου Ειδικής Φόρμας Ανάλυσης", Model?.StoicheioMisthodosiasProtypoPerigrafi, Model?.Id == 0));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildBody(RenderTreeBuilder builder)
        {
            builder.OpenRegion(3);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");

            BuildGeneralRow(builder);
            BuildPermissionsRow(builder);
            BuildFiltroRow(builder);

            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildGeneralRow(RenderTreeBuilder builder)
        {
            builder.OpenRegion(2);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row mb-2");

            // The system code column appears only for read-only records, which are exactly those
            // with a KodikosTaldevel value.
            if (!IsEditable)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "form-group col-md-2");
                builder.AddMarkupContent(4, "<label>Κωδικός Συστήματος</label>\r\n");
                builder.OpenElement(5, "input");
                builder.AddAttribute(6, "class", "form-control");
                builder.AddAttribute(7, "value", Model.KodikosTaldevel);
                builder.AddAttribute(8, "disabled", true);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "form-group col-md-3");
            builder.AddMarkupContent(11, "<label>Ειδική Φόρμα Υπολογισμού</label>\r\n");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "d-flex mb-0");
            AddComboBox(builder, 14, EidikiFormaYpologismouPairs, "Key", "Value",
                Model.EidikiFormaYpologismou, value => Model.EidikiFormaYpologismou = value, () => Model.EidikiFormaYpologismou);
            // The edit button appears only once a form kind other than the enum default is chosen.
            // It is not gated by IsEditable, so read-only records can still open the modal, which
            // gets IsEditable passed on.
            if (Model.EidikiFormaYpologismou != default)
                AddAppendButton(builder, 15, "Ειδική Φόρμα Ανάλυσης", "far fa-edit", OnDedomenaFormasAnalisisModalOpen);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "form-group col-md-3");
            builder.AddMarkupContent(18, "<label>Πρότυπο Στοιχείο Μισθοδοσίας</label>\r\n");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "input-group mb-0");
            // The text box is permanently disabled. Its value changes only through
            // InsertSelectedProtypo, so its ValueChanged callback serves only the binding pattern.
            builder.OpenComponent<TelerikTextBox>(21);
            builder.AddAttribute(22, "Class", "form-control");
            builder.AddAttribute(23, "Enabled", false);
            builder.AddAttribute(24, "Value", Model.StoicheioMisthodosiasProtypoPerigrafi);
            builder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.StoicheioMisthodosiasProtypoPerigrafi = value));
            builder.AddAttribute(26, "ValueExpression", (Expression<Func<string>>)(() => Model.StoicheioMisthodosiasProtypoPerigrafi));
            builder.CloseComponent();
            if (IsEditable)
                AddAppendButton(builder, 27, "Προσθήκη Πρότυπου Στοιχείου Μισθοδοσίας", "fas fa-plus", () => IsAddProtypoModalOpen = true);
            builder.CloseElement();
            builder.CloseElement();

            // The widths keep the row at twelve grid columns. Editable gives 3 + 3 + 3 + 3, and
            // read-only gives 2 (code) + 3 + 3 + 2 + 2.
            var dateColumnClass = "form-group " + (IsEditable ? "col-md-3" : "col-md-2");

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", dateColumnClass);
            builder.AddMarkupContent(30, "<label>Ημ. Από</label>\r\n");
            AddDatePicker(builder, 31, Model.ImerominiasApo, value => Model.ImerominiasApo = value, () => Model.ImerominiasApo);
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", dateColumnClass);
            builder.AddMarkupContent(34, "<label>Ημ. Έως</label>\r\n");
            AddDatePicker(builder, 35, Model.ImerominiasEos, value => Model.ImerominiasEos = value, () => Model.ImerominiasEos);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Three switches at col-md-4 each fill one twelve-column row. Each switch writes its flag
        /// directly onto Model.
        /// </summary>
        private void BuildPermissionsRow(RenderTreeBuilder builder)
        {
            builder.OpenRegion(3);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row mb-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group col-md-4 d-flex flex-column");
            builder.AddMarkupContent(4, "<label>Επιτρέπεται Προσθήκη Νέας Γραμμής</label>\r\n");
            AddSwitch(builder, 5, Model.AllowAddNewLine, value => Model.AllowAddNewLine = value, () => Model.AllowAddNewLine);
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "form-group col-md-4 d-flex flex-column");
            builder.AddMarkupContent(8, "<label>Επιτρέπεται Επεξεργασία Ποσού</label>\r\n");
            AddSwitch(builder, 9, Model.AllowEditPoso, value => Model.AllowEditPoso = value, () => Model.AllowEditPoso);
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "form-group col-md-4 d-flex flex-column");
            builder.AddMarkupContent(12, "<label>Επιτρέπεται Επεξεργασία Ποσότητας</label>\r\n");
            AddSwitch(builder, 13, Model.AllowEditPosotita, value => Model.AllowEditPosotita = value, () => Model.AllowEditPosotita);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildFiltroRow(RenderTreeBuilder builder)
        {
            builder.OpenRegion(4);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row mb-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group col-md-6");
            builder.AddMarkupContent(4, "<label>Αφορά</label>\r\n");
            // Only this combo passes an OnChange callback, so changing the filter also clears the
            // previously chosen target through OnFiltroProtypouChanged.
            AddComboBox(builder, 5, FiltroProtypou, "Key", "Value",
                SelectedFiltro, value => SelectedFiltro = value, () => SelectedFiltro,
                EventCallback.Factory.Create<object>(this, OnFiltroProtypouChanged));
            builder.CloseElement();

            // A null SelectedFiltro, or any key outside 1–3, renders no second column.
            switch (SelectedFiltro)
            {
                case 1:
                    builder.OpenElement(6, "div");
                    builder.AddAttribute(7, "class", "form-group col-md-6");
                    builder.AddMarkupContent(8, "<label>Πρότυπο Μισθοδοσίας</label>\r\n");
                    AddComboBox(builder, 9, ProtypaMisthodosias, "Key", "Value",
                        Model.ProtypoMisthodosiasId, value => Model.ProtypoMisthodosiasId = value, () => Model.ProtypoMisthodosiasId);
                    builder.CloseElement();
                    break;
                case 2:
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "class", "form-group col-md-6");
                    builder.AddMarkupContent(12, "<label>Είδος Σύμβασης</label>\r\n");
                    // Contract types use their own Id and Perigrafi properties, unlike the Pair
                    // lists, which use Key and Value.
                    AddComboBox(builder, 13, EidiSymvasis, "Id", "Perigrafi",
                        Model.EidosSymvasisId, value => Model.EidosSymvasisId = value, () => Model.EidosSymvasisId);
                    builder.CloseElement();
                    break;
                case 3:
                    builder.OpenElement(14, "div");
                    builder.AddAttribute(15, "class", "form-group col-md-6");
                    builder.OpenComponent<ErgazomenosSearch>(16);
                    builder.AddAttribute(17, "Required", true);
                    builder.AddAttribute(18, "ErgazomenosSelectedId", Model.ErgazomenosId);
                    builder.AddAttribute(19, "ErgazomenosSelectedIdChanged", EventCallback.Factory.Create<int?>(this, (int? id) => Model.ErgazomenosId = id));
                    // KodikosTaldevel.HasValue is the inverse of IsEditable, so the employee
                    // search follows the same read-only rule as the other inputs.
                    builder.AddAttribute(20, "Disabled", Model.KodikosTaldevel.HasValue);
                    builder.CloseComponent();
                    builder.CloseElement();
                    break;
            }

            builder.CloseElement();
            builder.CloseRegion();
        }

        private void BuildFooter(RenderTreeBuilder builder)
        {
            builder.OpenRegion(4);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-footer");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
            builder.OpenComponent<EgButton>(4);
            builder.AddAttribute(5, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
            // A positive Id means the record already exists, so the same button reads as save, not
            // create.
            builder.AddAttribute(6, "ButtonText", Model.Id > 0 ? "Αποθήκευση" : "Δημιουργία");
            builder.AddAttribute(7, "ButtonClass", "btn-primary px-3");
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The list runs in single-select mode. Its AddSelectedProtypoClicked event copies the
        /// choice into Model before the Προσθήκη button below closes the modal.
        /// </summary>
        private void BuildProtypoModal(RenderTreeBuilder builder)
        {
            builder.OpenRegion(5);
            builder.OpenComponent<Modal>(0);
            builder.AddAttribute(1, "Title", "Επιλογή Πρότυπου Στοιχείου Μισθοδοσίας");
            builder.AddAttribute(2, "FixedWidth", "90%");
            builder.AddAttribute(3, "ModalHeight", 600);
            builder.AddAttribute(4, "IsOpen", IsAddProtypoModalOpen);
            builder.AddAttribute(5, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsAddProtypoModalOpen = false));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<StoicheioMisthodosiasList>(0);
                content.AddAttribute(1, "Mode", ComponentListMode.Select);
                content.AddAttribute(2, "SelectionMode", GridSelectionMode.Single);
                content.AddAttribute(3, "AddSelectedProtypoClicked", EventCallback.Factory.Create<StoicheioMisthodosiasProtypoListDto>(this, InsertSelectedProtypo));
                content.CloseComponent();

                content.OpenElement(4, "div");
                content.AddAttribute(5, "class", "col-md-12 d-flex flex-wrap align-items-center justify-content-center mt-4");
                content.OpenElement(6, "button");
                content.AddAttribute(7, "class", "btn btn-primary mb-0 mr-2");
                content.AddAttribute(8, "type", "button");
                content.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsAddProtypoModalOpen = false));
                content.AddContent(10, "Προσθήκη");
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Both form kinds handled in OnDedomenaFormasAnalisisModalOpen render the same
        /// EidikiFormaAnalysis component, with the data object that method created.
        /// </summary>
        private void BuildEidikiFormaModal(RenderTreeBuilder builder)
        {
            builder.OpenRegion(6);
            builder.OpenComponent<Modal>(0);
            builder.AddAttribute(1, "Title", "Ειδική φόρμα υπολογισμού");
            builder.AddAttribute(2, "WindowSize", "lg");
            builder.AddAttribute(3, "IsOpen", IsEidikiFormaModalOpen);
            builder.AddAttribute(4, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsEidikiFormaModalOpen = false));
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(content =>
            {
                // This returns before anything is emitted when no data object exists, for example
                // when the modal is built before the edit button was ever clicked.
                if (Model.DedomenaEidikisFormasAnalysis == null)
                    return;

                var eidikiForma = Model.EidikiFormaYpologismou;
                if (eidikiForma == EidikiFormaYpologismou.FormaΑnalysis || eidikiForma == EidikiFormaYpologismou.ExodaParastasis)
                {
                    content.OpenComponent<EidikiFormaAnalysis>(0);
                    content.AddAttribute(1, "DedomenaFormasYpologismou", Model.DedomenaEidikisFormasAnalysis);
                    content.AddAttribute(2, "OnDedomenaFormasAnalisisChanged", EventCallback.Factory.Create<DedomenaFormasAnalysisDto>(this, OnDedomenaFormasAnalisisChanged));
                    content.AddAttribute(3, "IsEditable", IsEditable);
                    content.CloseComponent();
                }

                content.OpenElement(4, "div");
                content.AddAttribute(5, "class", "col-12 d-flex justify-content-center align-items-center");
                content.OpenElement(6, "button");
                content.AddAttribute(7, "class", "btn btn-primary my-0 mr-1");
                content.AddAttribute(8, "type", "button");
                // The button is only visible while the modal is open, so toggling the flag closes
                // it.
                content.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsEidikiFormaModalOpen = !IsEidikiFormaModalOpen));
                content.AddContent(10, "Καταχώρηση");
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wrapping the Action in an EventCallback bound to this component makes Blazor re-render
        /// the page after the click. A lambda that only sets an open flag therefore still shows the
        /// modal.
        /// </summary>
        private void AddAppendButton(RenderTreeBuilder builder, int sequence, string title, string iconClass, Action onClick)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "input-group-append");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-sm btn-primary mb-0");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "title", title);
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
            builder.AddMarkupContent(7, $"<i class=\"{iconClass}\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// valueField and textField name properties of TItem, for example "Key" and "Value" for
        /// Pair lists. The Value, ValueChanged and ValueExpression trio is the two-way binding
        /// form, and ValueExpression identifies the bound model field. Sequence 8 is skipped when
        /// there is no onChange, which is allowed because sequences only need to rise.
        /// </summary>
        private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data, string valueField, string textField,
            TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression, EventCallback<object>? onChange = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(3, "Data", data);
            builder.AddAttribute(4, "ValueField", valueField);
            builder.AddAttribute(5, "TextField", textField);
            builder.AddAttribute(6, "Placeholder", "Επιλογή...");
            builder.AddAttribute(7, "Filterable", true);
            if (onChange.HasValue)
                builder.AddAttribute(8, "OnChange", onChange.Value);
            // Every combo box, including the filter selector, is disabled on read-only records.
            builder.AddAttribute(9, "Enabled", IsEditable);
            builder.AddAttribute(10, "Value", value);
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.AddAttribute(12, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// TValue is generic so the picker takes whatever type the bound date field has. IsEditable
        /// disables it on read-only records.
        /// </summary>
        private void AddDatePicker<TValue>(RenderTreeBuilder builder, int sequence, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikDatePicker<TValue>>(0);
            builder.AddAttribute(1, "Enabled", IsEditable);
            builder.AddAttribute(2, "Value", value);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.AddAttribute(4, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The switch floats right with Greek yes/no labels. IsEditable disables it on read-only
        /// records.
        /// </summary>
        private void AddSwitch(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikSwitch<bool>>(0);
            builder.AddAttribute(1, "Class", "float-right mt-1");
            builder.AddAttribute(2, "OnLabel", "ΝΑΙ");
            builder.AddAttribute(3, "OffLabel", "ΟΧΙ");
            builder.AddAttribute(4, "Enabled", IsEditable);
            builder.AddAttribute(5, "Value", value);
            builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.AddAttribute(7, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
