/*
 * Blazor component that lets a user pick an org chart, one of its versions and a start date, then
 * sends that version id and date to the server through the employee HTTP service. A small panel
 * holds a button that opens a modal, and inside the modal three inputs form a chain. The version
 * box is enabled only once an org chart is chosen, the date picker only once a version is chosen,
 * and the move button only once a date is set. Each change handler clears the fields further down
 * the chain, so whenever the move button is enabled a version is set as well. Org charts are
 * loaded once on initialisation, and versions are fetched each time an org chart is selected.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

using Sotsera.Blazor.Toaster;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities
{
    [Layout(typeof(MainLayout))]
    public class ForceEditVersion : ComponentBase
    {
        /// <summary>
        /// Drives the modal's IsOpen. The panel button sets it, and the modal's ModalClosed
        /// callback clears it so the flag follows a close made inside the modal.
        /// </summary>
        private bool IsForceVersionModalOpen;

        /// <summary>
        /// Used only to report an org chart that has no versions.
        /// </summary>
        [Inject] private IToaster _toaster { get; set; }
        
        [Inject] public OrganogrammaHttpService _organogrammaHttpSvc { get; set; }
        [Inject] public ErgazomenosHttpService _ergazomenosHttpService { get; set; }

        /// <summary>
        /// All org charts for the first combo box, filled in OnInitializedAsync and null until that
        /// call completes.
        /// </summary>
        public List<OrganogrammaDto> Organogrammata { get; set; }

        /// <summary>
        /// SelectedOrganogrammaId feeds the first combo, SelectedVersionId the second and
        /// SelectedImerominiaEnarksis the date picker. SelectedOrganogramma is the matching DTO
        /// looked up from Organogrammata.
        /// </summary>
        public OrganogrammaDto SelectedOrganogramma { get; set; }
        protected int? SelectedOrganogrammaId { get; set; }
        public List<OrganogrammaVersionDto> SelectedOrganogrammaVersions { get; set; }
        public int? SelectedVersionId { get; set; }
        public DateTime? SelectedImerominiaEnarksis { get; set; }

        /// <summary>
        /// True while the move request is awaited; during that time the button shows a spinner
        /// instead of its icon.
        /// </summary>
        public bool IsLoading { get; set; }

        protected override async Task OnInitializedAsync()
        {
            Organogrammata = await _organogrammaHttpSvc.GetOrganogrammataAsync();

            // Starts the version list empty so the second combo has a list before any org chart is
            // picked.
            SelectedOrganogrammaVersions = new List<OrganogrammaVersionDto>();
        }

        /// <summary>
        /// Handles the first combo. A null id, from clearing the box, resets version and date and
        /// returns, which also disables the version box since it is enabled by
        /// SelectedOrganogrammaId. Any other id resets the same fields, finds the DTO by Id and
        /// loads that org chart's versions.
        /// </summary>
        protected async Task OnSelectedOrganogrammaChanged(int? selectedId)
        {
            SelectedOrganogrammaId = selectedId;

            if (!SelectedOrganogrammaId.HasValue)
            {
                SelectedVersionId = null;
                SelectedImerominiaEnarksis = null;
                
                return;
            }

            // Reset before the fetch so a version and date chosen under the previous org chart
            // cannot be submitted with the new one.
            SelectedVersionId = null;
            SelectedImerominiaEnarksis = null;

            SelectedOrganogramma = Organogrammata.FirstOrDefault(o => o.Id == selectedId.Value);

            SelectedOrganogrammaVersions = await _organogrammaHttpSvc.GetOrganogrammaVersionsAsync(SelectedOrganogramma.Id);

            // A null or empty result raises a toast and clears the selected DTO.
            // SelectedOrganogrammaId stays set, so the version box stays enabled but has nothing
            // to offer.
            if (SelectedOrganogrammaVersions == null || !SelectedOrganogrammaVersions.Any())
            {
                _toaster.Error("Το οργανόγραμμα που επιλέξατε δεν έχει εκδόσεις.");

                SelectedOrganogramma = null;
                IsLoading = false;
            }
        }
        /// <summary>
        /// Any version change, including clearing it, drops the start date, so the move button
        /// stays disabled until a date is picked for this version.
        /// </summary>
        private void OnSelectedVersionChanged(int? selectedVersionId)
        {
            SelectedImerominiaEnarksis = null;
            SelectedVersionId = selectedVersionId;
        }

        /// <summary>
        /// Both .Value reads depend on the chain: the button is disabled without a date, and a date
        /// can only be set while a version is set. The modal is not closed here, and the fields
        /// keep their values after the call.
        /// </summary>
        private async Task OnForceMoveVersion()
        {
            IsLoading = true;
            await _ergazomenosHttpService.ForceMoveOrganogrammaVersion(SelectedVersionId.Value, SelectedImerominiaEnarksis.Value);
            IsLoading = false;
        }

        /// <summary>
        /// Two top-level pieces: a fieldset with the button that opens the modal, and the Modal
        /// itself, which is always in the tree and shown according to IsForceVersionModalOpen.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "form");
            builder.AddAttribute(1, "class", "form container-fluid mb-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.OpenComponent<EgFieldSet>(4);
            builder.AddAttribute(5, "Label", "Διαχείρηση Έκδοσης Οργανογράμματος");
            builder.AddAttribute(6, "Class", "col-12");
            builder.AddAttribute(7, "Content", (RenderFragment)(content =>
            {
                content.AddMarkupContent(8, "<p class=\"mb-1 text-secondary\">Χρησιμοποιείστε τη λειτουργία σε Εκδόσεις που έχουν χρησιμοποιηθεί (π.χ. έχουν συνδεθεί Μονάδες).</p>");
                content.OpenElement(9, "button");
                content.AddAttribute(10, "class", "btn btn-sm btn-primary");
                content.AddAttribute(11, "type", "button");
                // The handler only sets the flag; the re-render after the EventCallback passes the
                // new value to the modal's IsOpen.
                content.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsForceVersionModalOpen = true; }));
                content.AddMarkupContent(13, "<i class=\"fas fa-edit\"></i> Διαχείριση Έκδοσης");
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<Modal>(15);
            builder.AddAttribute(16, "Title", "Διαχείριση Έκδοσης Οργανογράμματος");
            builder.AddAttribute(17, "IsOpen", IsForceVersionModalOpen);
            builder.AddAttribute(18, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsForceVersionModalOpen = false; }));
            builder.AddAttribute(19, "FixedWidth", "500px");
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(modal =>
            {
                modal.OpenElement(21, "div");
                modal.AddAttribute(22, "class", "container");
                modal.OpenElement(23, "div");
                modal.AddAttribute(24, "class", "row");

                // Org chart selection
                modal.OpenElement(25, "div");
                modal.AddAttribute(26, "class", "form-group col-12");
                modal.AddMarkupContent(27, "<label>Οργανόγραμμα</label>");
                // TextField and ValueField name DTO properties as strings, so they must match the
                // property names for the combo to show Perigrafi and bind Id.
                modal.OpenComponent<TelerikComboBox<OrganogrammaDto, int?>>(28);
                modal.AddAttribute(29, "Filterable", true);
                modal.AddAttribute(30, "Class", "w-100 mb-1");
                modal.AddAttribute(31, "FilterOperator", StringFilterOperator.Contains);
                modal.AddAttribute(32, "Data", Organogrammata);
                modal.AddAttribute(33, "TextField", "Perigrafi");
                modal.AddAttribute(34, "ValueField", "Id");
                modal.AddAttribute(35, "ClearButton", true);
                modal.AddAttribute(36, "Placeholder", "Επιλέξτε Οργανόγραμμα...");
                // Value and ValueChanged are bound by hand, so every change goes through
                // OnSelectedOrganogrammaChanged and its resets.
                modal.AddAttribute(37, "Value", SelectedOrganogrammaId);
                modal.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnSelectedOrganogrammaChanged));
                modal.CloseComponent();
                modal.CloseElement();

                // Version selection
                modal.OpenElement(40, "div");
                modal.AddAttribute(41, "class", "form-group col-12");
                modal.AddMarkupContent(42, "<label>Έκδοση</label>");
                modal.OpenComponent<TelerikComboBox<OrganogrammaVersionDto, int?>>(43);
                modal.AddAttribute(44, "Filterable", true);
                modal.AddAttribute(45, "Class", "w-100 mb-1");
                modal.AddAttribute(46, "FilterOperator", StringFilterOperator.Contains);
                modal.AddAttribute(47, "Data", SelectedOrganogrammaVersions);
                modal.AddAttribute(48, "TextField", "Perigrafi");
                modal.AddAttribute(49, "ValueField", "Id");
                modal.AddAttribute(50, "ClearButton", true);
                // Enabled only while an org chart id is set.
                modal.AddAttribute(51, "Enabled", SelectedOrganogrammaId.HasValue);
                modal.AddAttribute(52, "Placeholder", "Επιλέξτε έκδοση...");
                modal.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnSelectedVersionChanged));
                modal.AddAttribute(54, "Value", SelectedVersionId);
                modal.CloseComponent();
                modal.CloseElement();

                // Start date
                modal.OpenElement(56, "div");
                modal.AddAttribute(57, "class", "form-group col-12");
                modal.AddMarkupContent(58, "<label>Ημερομηνία Έναρξης</label>");
                modal.OpenComponent<TelerikDatePicker<DateTime?>>(59);
                modal.AddAttribute(60, "Class", "mb-1");
                // Enabled only while a version is set.
                modal.AddAttribute(61, "Enabled", SelectedVersionId.HasValue);
                modal.AddAttribute(62, "Value", SelectedImerominiaEnarksis);
                modal.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => { SelectedImerominiaEnarksis = value; }));
                // ValueExpression is supplied alongside Value and ValueChanged, the same trio that
                // @bind-Value generates; the combo boxes above are bound without one.
                modal.AddAttribute(64, "ValueExpression", (Expression<Func<DateTime?>>)(() => SelectedImerominiaEnarksis));
                modal.CloseComponent();
                modal.CloseElement();

                // Move button
                modal.OpenElement(66, "div");
                modal.AddAttribute(67, "class", "form-group col-12");
                modal.OpenElement(68, "button");
                modal.AddAttribute(69, "class", "btn btn-primary mb-0");
                modal.AddAttribute(70, "type", "button");
                // Disabled until a start date exists, which is what keeps OnForceMoveVersion from
                // running without a date.
                modal.AddAttribute(71, "disabled", !SelectedImerominiaEnarksis.HasValue);
                modal.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnForceMoveVersion));
                // The icon is swapped for a spinner while IsLoading is true; the label after it
                // renders in both cases.
                if (!IsLoading)
                {
                    modal.AddMarkupContent(73, "<i class=\"fas fa-expand-arrows-alt me-1\"></i>");
                }
                else
                {
                    modal.AddMarkupContent(74, "<div class=\"spinner-border spinner-border-sm text-white me-1\" role=\"status\"></div>");
                }
                modal.AddMarkupContent(75, " Μετακίνηση");
                modal.CloseElement();
                modal.CloseElement();

                modal.CloseElement();
                modal.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
