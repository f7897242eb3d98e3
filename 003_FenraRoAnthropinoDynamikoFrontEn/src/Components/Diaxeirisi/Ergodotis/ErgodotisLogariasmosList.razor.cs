/*
 * Renders an editable Telerik grid of bank accounts for one employer, with a confirmation dialog
 * for deletes. OnInitialized adds a filter on ErgodotisId, and OnInitializedAsync loads the bank
 * list that both the bank combobox and the IBAN lookup read. The grid appears only once the
 * inherited Subset is set. Its create and update commands send the row to
 * ErgodotisLogariasmosHttpService and then reload the data. Deleting takes two steps:
 * DeleteHandler stores IdToDelete, which shows the dialog, and confirming calls
 * DeleteErgodotiLogariasmo. Changing the IBAN in the editor calls CalculateTrapeza, which fills in
 * the bank fields from the bank code inside the IBAN.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Ergodotis
{
    #region Using

    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using System.Linq.Expressions;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;
    using Telerik.FontIcons;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services.Http;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
    using FenraRo.AnthropinoDynamiko.DataModel;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Linq;
    using System.Text.Json;
    using Sotsera.Blazor.Toaster;
    using FenraRo.AnthropinoDynamiko.Utilities;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;


    #endregion


    [Layout(typeof(LayoutChooser))]
    public class ErgodotisLogariasmosList : BaseList<ErgodotisLogariasmosDto>
    {
        #region Fields



        #endregion

        #region Properties


        /// <summary>
        /// When this is zero or negative, OnInitialized adds no filter, but CreateHandler still
        /// writes this value into every new row.
        /// </summary>
        [Parameter]
        public int ErgodotisId { get; set; }

        [Inject] public ErgodotisLogariasmosHttpService ErgodotisLogariasmosHttpService { get; set; }
        [Inject] public TrapezaHttpService TrapezaHttpService { get; set; }
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Used only by CalculateTrapeza, to report an IBAN whose bank code matches no loaded bank.
        /// </summary>
        [Inject] public IToaster _toaster { get; set; }


        public List<Pair<int, string>> IkaKadList { get; set; }
        /// <summary>
        /// Set once in OnInitializedAsync and shared by the bank combobox's Data and the lookup in
        /// CalculateTrapeza.
        /// </summary>
        public Subset<TrapezaDto> Trapezes { get; set; }

        /// <summary>
        /// Asks for the first 1000 banks with no sorting or filtering, so a bank beyond that count
        /// is neither offered in the combobox nor found by the IBAN lookup.
        /// </summary>
        public SubsetRequest TrapezesSubsetRequest { get; set; } = new()
        {
            StartIndex = 0,
            Length = 1000,
            Sorts = new List<PropertySort>(),
            Filters = new List<PropertyFilter>()

        };

        /// <summary>
        /// Having a value here is what makes the confirmation dialog visible. DeleteHandler sets
        /// it, and both the dialog's cancel and DeleteErgodotiLogariasmo clear it.
        /// </summary>
        public int? IdToDelete { get; set; }

        #endregion

        #region Methods

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The grid is built only after the inherited Subset has been loaded, while the dialog
            // below is built on every render.
            if (Subset != null)
            {
                // Sequence numbers are fixed constants so Blazor's diff can match elements between
                // renders; nested fragments start their own numbering.
                builder.OpenComponent<TelerikGrid<ErgodotisLogariasmosDto>>(0);
                builder.AddAttribute(1, "EnableLoaderContainer", false);
                builder.AddAttribute(2, "EditMode", GridEditMode.Inline);
                builder.AddAttribute(3, "Pageable", true);
                builder.AddAttribute(4, "Resizable", true);
                builder.AddAttribute(5, "PageSize", SelectedPageSize);
                // Paging and reading go through the inherited ReadItems, which receives the grid's
                // read arguments.
                builder.AddAttribute(6, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
                builder.AddAttribute(7, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, CreateHandler));
                builder.AddAttribute(8, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateHandler));
                builder.AddAttribute(9, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, DeleteHandler));
                // The Add button opens an inline new row, and saving it reaches CreateHandler.
                builder.AddAttribute(10, "GridToolBarTemplate", (RenderFragment)(toolbar =>
                {
                    toolbar.OpenComponent<GridCommandButton>(11);
                    toolbar.AddAttribute(12, "Command", "Add");
                    toolbar.AddAttribute(13, "Icon", FontIcon.Plus);
                    toolbar.AddAttribute(14, "ChildContent", (RenderFragment)(content => content.AddContent(15, "Προσθήκη Λογαριαζμού")));
                    toolbar.CloseComponent();
                }));
                builder.AddAttribute(16, "GridColumns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GridColumn>(17);
                    columns.AddAttribute(18, "Title", "Προεπιλεγμένο");
                    columns.AddAttribute(19, "Field", nameof(ErgodotisLogariasmosDto.IsProepilegmenos));
                    // Display shows a check or cross icon, while the editor checkbox writes
                    // straight into the row item being edited.
                    columns.AddAttribute(20, "Template", (RenderFragment<object>)(context => cell =>
                        RenderStatusIcon(cell, (context as ErgodotisLogariasmosDto).IsProepilegmenos)));
                    columns.AddAttribute(23, "EditorTemplate", (RenderFragment<object>)(context => editor =>
                    {
                        var item = context as ErgodotisLogariasmosDto;
                        RenderCheckBoxEditor(editor, item.IsProepilegmenos, value => item.IsProepilegmenos = value, () => item.IsProepilegmenos);
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(31);
                    columns.AddAttribute(32, "Title", "Ενεργός");
                    columns.AddAttribute(33, "Field", nameof(ErgodotisLogariasmosDto.IsEnergos));
                    columns.AddAttribute(34, "Template", (RenderFragment<object>)(context => cell =>
                        RenderStatusIcon(cell, (context as ErgodotisLogariasmosDto).IsEnergos)));
                    columns.AddAttribute(37, "EditorTemplate", (RenderFragment<object>)(context => editor =>
                    {
                        var item = context as ErgodotisLogariasmosDto;
                        RenderCheckBoxEditor(editor, item.IsEnergos, value => item.IsEnergos = value, () => item.IsEnergos);
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(45);
                    columns.AddAttribute(46, "Field", nameof(ErgodotisLogariasmosDto.Iban));
                    columns.AddAttribute(47, "Title", "IBAN");
                    columns.AddAttribute(48, "EditorTemplate", (RenderFragment<object>)(context => editor =>
                    {
                        var item = context as ErgodotisLogariasmosDto;
                        editor.OpenComponent<TelerikTextBox>(49);
                        editor.AddAttribute(50, "Class", "form-control");
                        // When the edited IBAN is committed, the same row item is passed to
                        // CalculateTrapeza so BIC, bank id and bank name can be filled in.
                        editor.AddAttribute(51, "OnChange", EventCallback.Factory.Create<object>(this, () => CalculateTrapeza(item)));
                        editor.AddAttribute(52, "Value", item.Iban);
                        editor.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<string>(this, value => item.Iban = value));
                        editor.AddAttribute(54, "ValueExpression", (Expression<Func<string>>)(() => item.Iban));
                        editor.CloseComponent();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(56);
                    columns.AddAttribute(57, "Field", nameof(ErgodotisLogariasmosDto.TrapezaBic));
                    columns.AddAttribute(58, "Title", "BIC");
                    columns.AddAttribute(59, "EditorTemplate", (RenderFragment<object>)(context => editor =>
                    {
                        var item = context as ErgodotisLogariasmosDto;
                        // Plain input for the BIC. CalculateTrapeza may fill it in, but the user
                        // can still overwrite it.
                        RenderTextEditor(editor, item.TrapezaBic, value => item.TrapezaBic = value);
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(66);
                    columns.AddAttribute(67, "Field", nameof(ErgodotisLogariasmosDto.TrapezaPerigrafi));
                    columns.AddAttribute(68, "Title", "Τράπεζα");
                    columns.AddAttribute(69, "EditorTemplate", (RenderFragment<object>)(context => editor =>
                    {
                        var item = context as ErgodotisLogariasmosDto;
                        // This combobox is bound only to TrapezaId, so picking a bank here does
                        // not update TrapezaBic or TrapezaPerigrafi the way CalculateTrapeza does.
                        editor.OpenComponent<TelerikComboBox<TrapezaDto, int>>(70);
                        editor.AddAttribute(71, "Class", "w-100");
                        editor.AddAttribute(72, "FilterOperator", StringFilterOperator.Contains);
                        editor.AddAttribute(73, "Filterable", true);
                        editor.AddAttribute(74, "Data", Trapezes.Data);
                        editor.AddAttribute(75, "ValueField", "Id");
                        editor.AddAttribute(76, "TextField", "Perigrafi");
                        editor.AddAttribute(77, "ShowClearButton", true);
                        editor.AddAttribute(78, "Value", item.TrapezaId);
                        editor.AddAttribute(79, "ValueChanged", EventCallback.Factory.Create<int>(this, value => item.TrapezaId = value));
                        editor.AddAttribute(80, "ValueExpression", (Expression<Func<int>>)(() => item.TrapezaId));
                        editor.CloseComponent();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(82);
                    columns.AddAttribute(83, "Field", nameof(ErgodotisLogariasmosDto.Perigrafi));
                    columns.AddAttribute(84, "Title", "Περιγραφή");
                    columns.AddAttribute(85, "EditorTemplate", (RenderFragment<object>)(context => editor =>
                    {
                        var item = context as ErgodotisLogariasmosDto;
                        RenderTextEditor(editor, item.Perigrafi, value => item.Perigrafi = value);
                    }));
                    columns.CloseComponent();

                    // Save and Cancel carry ShowInEdit and a text label, while Edit and Delete are
                    // icon-only. Each button is wrapped in a region, so their outer sequence
                    // numbers are spaced apart.
                    columns.OpenComponent<GridCommandColumn>(92);
                    columns.AddAttribute(93, "Width", "300px");
                    columns.AddAttribute(94, "ChildContent", (RenderFragment<object>)(context => commands =>
                    {
                        RenderCommandButton(commands, 95, "Save", FontIcon.Save, true, "Αποθήκευση");
                        RenderCommandButton(commands, 102, "Edit", FontIcon.Pencil, false, null);
                        RenderCommandButton(commands, 106, "Delete", FontIcon.Trash, false, null);
                        RenderCommandButton(commands, 110, "Cancel", FontIcon.Cancel, true, "Ακύρωση");
                    }));
                    columns.CloseComponent();
                }));
                // Keeps a reference to the rendered grid in the inherited Grid property.
                builder.AddComponentReferenceCapture(116, value => Grid = (TelerikGrid<ErgodotisLogariasmosDto>)value);
                builder.CloseComponent();
            }

            builder.OpenComponent<ConfirmationDialog>(117);
            // Confirming runs the deletion, and cancelling just clears IdToDelete, which hides the
            // dialog on the next render.
            builder.AddAttribute(118, "OnConfirm", EventCallback.Factory.Create(this, DeleteErgodotiLogariasmo));
            builder.AddAttribute(119, "Visible", IdToDelete.HasValue);
            builder.AddAttribute(120, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
            builder.AddAttribute(121, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Εγγραφή;");
            builder.AddAttribute(122, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs before OnInitializedAsync, so the employer filter is in InitialFilters before any
        /// data is requested. For example, ErgodotisId 42 adds the filter ErgodotisId = "42".
        /// </summary>
        protected override void OnInitialized()
        {
            if (ErgodotisId > 0)
            {
                InitialFilters.Add(new PropertyFilter(nameof(ErgodotisLogariasmosDto.ErgodotisId), ErgodotisId.ToString()));
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // Only the bank list is loaded here; the account rows come through LoadSubset.
            Trapezes = await TrapezaHttpService.GetFullSubset(TrapezesSubsetRequest);
        }


        /// <summary>
        /// Fetches the rows through the service's "GetListSubset" endpoint using the inherited
        /// SubsetRequest. StateHasChanged is needed because this also runs from grid handlers,
        /// outside the normal lifecycle re-render.
        /// </summary>
        public override async Task LoadSubset()
        {
            this.Subset = await ErgodotisLogariasmosHttpService.GetSubset<ErgodotisLogariasmosDto>(SubsetRequest, "GetListSubset");

            StateHasChanged();
        }


        /// <summary>
        /// Runs when the dialog is confirmed. IdToDelete is cleared and the grid reloaded whether
        /// or not an id was set.
        /// </summary>
        public async Task DeleteErgodotiLogariasmo()
        {
            if (IdToDelete.HasValue)
            {
                await ErgodotisLogariasmosHttpService.Delete(IdToDelete.Value);
            }
            IdToDelete = null;
            ReloadGridData();
        }

        /// <summary>
        /// A new row has no editor for ErgodotisId, so the current employer is stamped onto it
        /// here, and the IBAN is normalised with TrimIban before it is sent. After creating, this
        /// handler reloads through LoadSubset rather than ReloadGridData.
        /// </summary>
        public async Task CreateHandler(GridCommandEventArgs args)
        {
            ErgodotisLogariasmosDto item = (ErgodotisLogariasmosDto)args.Item;
            item.ErgodotisId = ErgodotisId;
            item.Iban = item.Iban.TrimIban();

            await ErgodotisLogariasmosHttpService.Create(item);
            await LoadSubset();
        }
        /// <summary>
        /// The edited row is sent as it stands; any IBAN normalising on this path comes only from
        /// CalculateTrapeza.
        /// </summary>
        public async Task OnUpdateHandler(GridCommandEventArgs args)
        {
            ErgodotisLogariasmosDto item = (ErgodotisLogariasmosDto)args.Item;
            await ErgodotisLogariasmosHttpService.Update(item);

            ReloadGridData();
        }

        /// <summary>
        /// Deletes nothing itself; it records the id so the next render shows the confirmation
        /// dialog.
        /// </summary>
        public void DeleteHandler(GridCommandEventArgs args)
        {
            var item = (ErgodotisLogariasmosDto)args.Item;
            IdToDelete = item.Id;

        }

        /// <summary>
        /// Takes the bank code from characters 5 to 7 of the trimmed IBAN. For example,
        /// GR1601101250000000012300695 gives Substring(4, 3) = "011", which is matched against
        /// KodikosIBAN. An empty IBAN skips everything.
        /// </summary>
        private void CalculateTrapeza(ErgodotisLogariasmosDto item)
        {
            if (!String.IsNullOrEmpty(item.Iban))
            {
                item.Iban = item.Iban.TrimIban();
                // An IBAN shorter than 7 characters gives an empty code, which is then looked up
                // like any other.
                string kodikosTrapezas = item.Iban.Length >= 7 ? item.Iban.Substring(4, 3) : string.Empty;


                // If the banks are not loaded, the null-conditional access makes trapeza null and
                // the error path runs.
                var trapeza = Trapezes?.Data?.FirstOrDefault(t => t.KodikosIBAN == kodikosTrapezas);
                if (trapeza != null)
                {
                    // On a match, all three bank fields on the row are overwritten together.
                    item.TrapezaId = trapeza.Id;
                    item.TrapezaPerigrafi = trapeza.Perigrafi;
                    item.TrapezaBic = trapeza.BIC;
                }
                else
                {
                    // On no match, the row's bank fields are left as they were, and the toast
                    // shows the code that was searched.
                    _toaster.Error($"Δεν μπορέσαμε να βρούμε Τράπεζα με κωδικό {kodikosTrapezas}. Ελέγξτε το IBAN ή αν υπάρχει καταχωρημένη η Τράπεζα");
                }
                // Re-renders so the edit row shows the normalised IBAN and any bank fields filled
                // in above.
                StateHasChanged();
            }
        }

        /// <summary>
        /// Static markup only. The two branches use different sequence numbers because they produce
        /// different content.
        /// </summary>
        private static void RenderStatusIcon(RenderTreeBuilder builder, bool value)
        {
            if (value)
            {
                builder.AddMarkupContent(0, "<span class=\"d-flex justify-content-center\"><i class=\"far fa-check-circle text-success fa-lg\"></i></span>");
            }
            else
            {
                builder.AddMarkupContent(1, "<span class=\"d-flex justify-content-center\"><i class=\"far fa-times-circle text-danger fa-lg\"></i></span>");
            }
        }

        /// <summary>
        /// Wraps a TelerikCheckBox in a centered span. The setter writes into the row item, and the
        /// expression identifies the bound property to the component.
        /// </summary>
        private void RenderCheckBoxEditor(RenderTreeBuilder builder, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "d-flex justify-content-center");
            builder.OpenComponent<TelerikCheckBox<bool>>(2);
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.AddAttribute(5, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a plain text input bound by hand. CreateBinder calls setValue on the change
        /// event, and SetUpdatesAttributeName lets the renderer keep the DOM value attribute in
        /// step with that binding.
        /// </summary>
        private void RenderTextEditor(RenderTreeBuilder builder, string value, Action<string> setValue)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "class", "form-control");
            builder.AddAttribute(3, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }

        /// <summary>
        /// The region lets each button number its contents from 0, so the caller passes only a
        /// distinct outer sequence. ShowInEdit is added only when true, and a null text gives an
        /// icon-only button.
        /// </summary>
        private static void RenderCommandButton(RenderTreeBuilder builder, int sequence, string command, FontIcon icon, bool showInEdit, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<GridCommandButton>(0);
            builder.AddAttribute(1, "Command", command);
            builder.AddAttribute(2, "Icon", icon);
            if (showInEdit)
            {
                builder.AddAttribute(3, "ShowInEdit", true);
            }
            if (text != null)
            {
                builder.AddAttribute(4, "ChildContent", (RenderFragment)(content => content.AddContent(5, text)));
            }
            builder.CloseComponent();
            builder.CloseRegion();
        }

        #endregion


    }
}
