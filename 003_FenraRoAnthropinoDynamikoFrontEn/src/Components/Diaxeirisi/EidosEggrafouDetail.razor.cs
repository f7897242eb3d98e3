/*
 * A Blazor page for creating or editing one EidosEggrafouDto record, with a description text box,
 * a DmsDomainType combo box and a bulk-add switch. On initialisation it loads the domain types
 * and, when a route id is present, the existing record; otherwise it starts from a new DTO. Edits
 * bind straight into Model, except the combo box, which binds to SelectedProsopikoDmsDomainTypeId
 * and copies the matching type into Model through OnDomainTypeChanged. Saving calls Create or
 * Update depending on whether EidosEggrafouId is set.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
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
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// The Create route supplies no id, so EidosEggrafouId stays null and the page runs in create
    /// mode; the int constraint keeps non-numeric ids off the edit route.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/EidosEggrafou/Create")]
    [Route("/Diaxeirisi/EidosEggrafou/{EidosEggrafouId:int}/")]
    public class EidosEggrafouDetail : ComponentBase
    {
        /// <summary>
        /// Null means create mode. After a successful create it is set to the new Id, so later
        /// saves go through Update.
        /// </summary>
        [Parameter]
        public int? EidosEggrafouId { get; set; }

        [Inject]
        private EidosEggrafouHttpService _eidosEggrafouHttpService { get; set; }

        [Inject]
        private IDomainTypeProvider _domainTypeProvider { get; set; }

        public EidosEggrafouDto Model { get; set; }
        public bool IsLoading { get; set; } = false;

        /// <summary>
        /// Loaded once in OnInitializedAsync; it feeds the combo box and the lookup in
        /// OnDomainTypeChanged.
        /// </summary>
        private List<DmsDomainType> ProsopikoTypes { get; set; }
        /// <summary>
        /// Bound to the combo box and kept apart from Model.DmsDomainType until OnDomainTypeChanged
        /// copies the matching entry across.
        /// </summary>
        public int? SelectedProsopikoDmsDomainTypeId { get; set; }


        /// <summary>
        /// The first render happens while GetById is awaited, so the loader shows and the form
        /// stays hidden because Model is still null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;

            // Filled before any await, so the combo box data is ready by the first render.
            ProsopikoTypes = _domainTypeProvider.GetDmsDomainTypes().ToList();

            if (EidosEggrafouId.HasValue)
            {
                Model = await _eidosEggrafouHttpService.GetById(EidosEggrafouId.Value);
                // If GetById returns null, Model stays null, no form is rendered, and the selected
                // id stays null.
                SelectedProsopikoDmsDomainTypeId = Model?.DmsDomainType?.Id;

            }
            else
            {
                Model = new EidosEggrafouDto();
            }

            IsLoading = false;
        }

        /// <summary>
        /// Looks up the current SelectedProsopikoDmsDomainTypeId; a null id or no match sets
        /// DmsDomainType to null. Model is never null here, because the combo box is only rendered
        /// when Model exists.
        /// </summary>
        public void OnDomainTypeChanged()
        {
            Model.DmsDomainType = ProsopikoTypes?.FirstOrDefault(x => x.Id == SelectedProsopikoDmsDomainTypeId);
        }

        /// <summary>
        /// The returned DTO replaces Model in both branches, so the form shows whatever the service
        /// sends back.
        /// </summary>
        public async Task OnSaveClicked()
        {
            if (EidosEggrafouId.HasValue)
            {
                Model = await _eidosEggrafouHttpService.Update(Model);
            }
            else
            {
                // If Create returns null, EidosEggrafouId stays null and the next click tries
                // Create again.
                Model = await _eidosEggrafouHttpService.Create(Model);
                if (Model != null)
                {
                    EidosEggrafouId = Model.Id;
                }
            }
        }

        /// <summary>
        /// Sequence numbers are fixed literals so the diff can match frames between renders. They
        /// must stay constant for each code position, and gaps between them are harmless.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header text-light d-flex align-items-center");
            builder.OpenElement(4, "a");
            builder.AddAttribute(5, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(6, "href", "/Diaxeirisi/EidosEggrafou");
            builder.AddMarkupContent(7, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-title mb-0");
            builder.OpenElement(11, "h4");
            builder.AddAttribute(12, "class", "card-title d-flex align-items-center justify-content-start mb-0");
            builder.AddMarkupContent(13, "<i class=\"fas fa-file-alt\"></i> ");
            // The last argument is true only when Model exists and its Id equals 0; a null Model
            // gives false, because null compared with 0 is false.
            builder.AddContent(14, UIUtils.PageHeaderTitle(" Είδους Εγγράφου: ", Model?.Perigrafi, Model?.Id == 0));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card-body");
            // Always rendered, with IsLoading deciding what the loader shows.
            builder.OpenComponent<EgLoader>(18);
            builder.AddAttribute(19, "IsLoading", IsLoading);
            builder.CloseComponent();
            // The form is rendered only once a DTO exists.
            if (Model != null)
            {
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "row");

                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "form-group col-md-4");
                builder.AddMarkupContent(24, "<label>Περιγραφή</label>");
                builder.OpenComponent<TelerikTextBox>(25);
                builder.AddAttribute(26, "Class", "form-control");
                builder.AddAttribute(27, "Value", Model.Perigrafi);
                builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Perigrafi = value));
                // ValueExpression names the bound property so the component can identify the
                // field; it accompanies Value and ValueChanged for two-way binding.
                builder.AddAttribute(29, "ValueExpression", (Expression<Func<string>>)(() => Model.Perigrafi));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "form-group col-md-4");
                builder.AddMarkupContent(33, "<label>Οντότητα Τύπου Εγγράφου</label>");
                builder.OpenComponent<TelerikComboBox<DmsDomainType, int?>>(34);
                builder.AddAttribute(35, "Class", "w-100");
                builder.AddAttribute(36, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(37, "Filterable", true);
                builder.AddAttribute(38, "Data", ProsopikoTypes);
                builder.AddAttribute(39, "Placeholder", "Επιλογή...");
                // Enabled only while no type is assigned. After the first pick the combo box
                // locks, and an existing record with a type opens locked.
                builder.AddAttribute(40, "Enabled", Model.DmsDomainType == null);
                builder.AddAttribute(41, "AllowCustom", false);
                builder.AddAttribute(42, "ValueField", "Id");
                builder.AddAttribute(43, "TextField", "Description");
                // OnChange runs OnDomainTypeChanged, which reads SelectedProsopikoDmsDomainTypeId
                // as set by the ValueChanged callback below.
                builder.AddAttribute(44, "OnChange", EventCallback.Factory.Create<object>(this, OnDomainTypeChanged));
                builder.AddAttribute(45, "Value", SelectedProsopikoDmsDomainTypeId);
                builder.AddAttribute(46, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedProsopikoDmsDomainTypeId = value));
                builder.AddAttribute(47, "ValueExpression", (Expression<Func<int?>>)(() => SelectedProsopikoDmsDomainTypeId));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "form-group col-md-4 d-flex flex-column");
                builder.AddMarkupContent(51, "<label>Μπορεί να προστεθεί μαζικά</label>");
                builder.OpenComponent<TelerikSwitch<bool>>(52);
                builder.AddAttribute(53, "Value", Model.CanProstetheiMazika);
                builder.AddAttribute(54, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.CanProstetheiMazika = value));
                builder.AddAttribute(55, "ValueExpression", (Expression<Func<bool>>)(() => Model.CanProstetheiMazika));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
            }
            // Closes card-body; the footer below is rendered whether or not Model exists.
            builder.CloseElement();

            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");
            builder.OpenElement(59, "button");
            builder.AddAttribute(60, "class", "btn btn-primary m-0 mr-1 px-3");
            builder.AddAttribute(61, "type", "button");
            // Wraps the async OnSaveClicked so the component re-renders after the save finishes.
            builder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(63, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
