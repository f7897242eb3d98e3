/*
 * Shows one employee's placement (Entaksi) records in a Telerik grid, with create, edit and
 * delete, and builds all markup by hand in BuildRenderTree. OnInitializedAsync registers an
 * employee filter and a date sort, then loads the placement-method lookup pairs. The grid pulls
 * rows through the inherited ReadItems, which ends in LoadSubset calling the HTTP service. Two
 * nullable ids drive the UI: a non-null SelectedForEditId renders the EntaksiDetail modal and a
 * non-null SelectedForDeleteId shows the confirmation dialog. Every closing handler clears both
 * ids and reloads the grid, and document changes from child components go up through
 * OnEggrafaErgazomenouChange.
 */
#pragma warning disable BL0005
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.EntaksiApochorisi
{
    /// <summary>
    /// Authorize admits only authenticated users to this component, and LayoutChooser supplies the
    /// layout it renders in.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public class EntaksiList : BaseList<ErgazomenosEntaksiDto>
    {
        /// <summary>
        /// Write-only parameter: each incoming list is filtered at once into EggrafaEntaksis,
        /// keeping only entries whose DmsDomainType equals the Entaksi name. For example, a list of
        /// five documents with two of that type leaves two. A null list makes the LINQ Where throw.
        /// </summary>
        [Parameter]
        public List<ErgazomenosEggrafoListDto> Eggrafa
        {
            // The getter returns null even after a set, so the incoming list is not kept. Only the
            // filtered copy in EggrafaEntaksis survives.
            get => null;
            set
            {
                // The filtered list is reassigned on each set, so the modal and upload cells get
                // the newest list on the next render.
                EggrafaEntaksis = value
                   .Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.Entaksi.Name)
                   .ToList();
            }
        }

        /// <summary>
        /// Raised with the changed document list, either by an UploadEggrafa cell in the grid or by
        /// the EntaksiDetail modal, so the parent can refresh its documents.
        /// </summary>
        [Parameter]
        public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }

        /// <summary>
        /// This id is turned into a grid filter only once, in OnInitializedAsync. It is also passed
        /// to every upload cell and to the detail modal.
        /// </summary>
        [Parameter]
        public int ErgazomenosId { get; set; }

        [Inject]
        public ErgazomenosEntaksiHttpService ErgazomenosEntaksiHttpService { get; set; }

        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Null until the Eggrafa parameter is first set. It is passed unchanged to the upload
        /// cells and to EntaksiDetail.
        /// </summary>
        public List<ErgazomenosEggrafoListDto> EggrafaEntaksis { get; set; }
        /// <summary>
        /// Key is the placement-method id and Value is its display text. It stays null until the
        /// lookup call returns, and the grid template uses null-conditional access, so cells render
        /// empty until then.
        /// </summary>
        public List<Pair<int, string>> TropoiEntaksis { get; set; }
        /// <summary>
        /// Null means no modal. Zero opens the modal in create mode. Any other value is the id of
        /// the record being edited.
        /// </summary>
        public int? SelectedForEditId { get; set; }
        /// <summary>
        /// Non-null makes the confirmation dialog visible and holds the id that OnDeleteItemClicked
        /// will delete.
        /// </summary>
        public int? SelectedForDeleteId { get; set; }

        /// <summary>
        /// The employee id is added as a string filter, and ImerominiaEntaksis is added as the
        /// initial sort with the flag set to true. These are registered before the lookup is
        /// awaited.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            InitialFilters.Add(new DataModel.PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));
            InitialSorts.Add(new DataModel.PropertySort("ImerominiaEntaksis", true));
            TropoiEntaksis = await PairsHttpService.GetTropousEntaksis();
        }

        /// <summary>
        /// Overrides the base loader. It sends the inherited SubsetRequest, which carries the
        /// filters, sorts and paging, and stores the reply in Subset.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await ErgazomenosEntaksiHttpService.GetFullSubset(SubsetRequest);
        }

        /// <summary>
        /// Runs when the user confirms the dialog. It returns quietly if no id is pending, which
        /// guards against a confirm arriving after the id was already cleared.
        /// </summary>
        public async Task OnDeleteItemClicked()
        {
            if (SelectedForDeleteId == null)
            {
                return;
            }

            // The delete is awaited before the reload, so the grid does not fetch rows that still
            // include the removed record.
            await ErgazomenosEntaksiHttpService.Delete(SelectedForDeleteId.Value);
            // Clearing the id hides the dialog on the next render. SelectedForEditId is left as it
            // is.
            SelectedForDeleteId = null;
            ReloadGridData();
        }

        /// <summary>
        /// Zero is passed to EntaksiDetail as EntaksiId, which makes the modal open for a new
        /// record instead of an existing one.
        /// </summary>
        public void OnCreateItemClicked()
        {
            SelectedForEditId = 0;
        }

        /// <summary>
        /// Callback from EntaksiDetail after it deletes the record. Both ids are cleared so the
        /// modal and dialog close, and the grid refetches.
        /// </summary>
        public void OnItemDeleted()
        {
            SelectedForDeleteId = null;
            SelectedForEditId = null;
            ReloadGridData();
        }

        /// <summary>
        /// Also wired as the confirmation dialog's OnCancel, so cancelling a delete clears both ids
        /// and reloads the grid as well.
        /// </summary>
        public void OnEditModalClosed()
        {
            SelectedForDeleteId = null;
            SelectedForEditId = null;
            ReloadGridData();
        }

        /// <summary>
        /// The sequence numbers are fixed literals that Blazor's diff uses to match elements
        /// between renders. They have gaps, and any new element must take a number not already used
        /// in the same builder.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header text-light d-flex align-items-center justify-content-between");
            // The header title is added as raw markup, so its HTML is inserted without encoding.
            builder.AddMarkupContent(4, "<h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\"><i class=\"fas fa-indent mr-1\"></i> Αποσπάσεις/Εντάξεις\r\n        </h4>");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex align-items-center justify-content-between");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "d-flex align-items-center justify-content-end");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "class", "btn btn-outline-light btn-sm mb-0");
            // The create button only sets SelectedForEditId to zero, and the modal appears on the
            // resulting re-render.
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateItemClicked));
            builder.AddMarkupContent(13, "<i class=\"fas fa-plus\"></i> Δημιουργία");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // These four closes end, in order, the button, the inner flex div, the outer flex div
            // and the card-header div.
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "card-body");

            // EgLoader shows the inherited IsLoading flag, and the grid's own loader container is
            // switched off below so only one loader appears.
            builder.OpenComponent<EgLoader>(17);
            builder.AddAttribute(18, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<TelerikGrid<ErgazomenosEntaksiDto>>(20);
            builder.AddAttribute(21, "EnableLoaderContainer", false);
            builder.AddAttribute(22, "Pageable", true);
            builder.AddAttribute(23, "Sortable", true);
            builder.AddAttribute(24, "Resizable", true);
            builder.AddAttribute(25, "PageSize", SelectedPageSize);
            // The grid calls the inherited ReadItems whenever it needs data, such as on paging or
            // sorting, instead of binding to a fixed collection.
            builder.AddAttribute(26, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(27, "GridColumns", (RenderFragment)BuildGridColumns);
            // Stores the rendered grid instance in the inherited Grid property once it exists.
            builder.AddComponentReferenceCapture(205, value => Grid = (TelerikGrid<ErgazomenosEntaksiDto>)value);
            builder.CloseComponent();

            // Page-size picker over AvailablePageSizes. Its selection goes to the inherited
            // PageSizeChanged, while the grid reads SelectedPageSize.
            builder.OpenComponent<EgMultiToggleButton>(207);
            builder.AddAttribute(208, "Data", AvailablePageSizes);
            builder.AddAttribute(209, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(210, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, PageSizeChanged));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            // The modal is only added to the tree while an edit id exists. Inside this branch
            // IsOpen and the title flag are therefore both true.
            if (SelectedForEditId.HasValue)
            {
                builder.OpenComponent<Modal>(211);
                builder.AddAttribute(212, "WindowSize", "lg");
                // The title helper receives HasValue, which is always true at this point in the
                // branch.
                builder.AddAttribute(213, "Title", UIUtils.PageHeaderTitle("Ένταξη Εργαζομένου", "", SelectedForEditId.HasValue));
                builder.AddAttribute(214, "IsOpen", SelectedForEditId.HasValue);
                builder.AddAttribute(215, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnEditModalClosed));
                builder.AddAttribute(216, "ChildContent", (RenderFragment)BuildEditModalContent);
                builder.CloseComponent();
            }

            // Unlike the modal, the confirmation dialog is always in the tree. Its Visible
            // attribute follows SelectedForDeleteId.
            builder.OpenComponent<ConfirmationDialog>(224);
            builder.AddAttribute(225, "OnConfirm", EventCallback.Factory.Create(this, OnDeleteItemClicked));
            builder.AddAttribute(226, "NotificationType", NotificationType.Warn);
            builder.AddAttribute(227, "Visible", SelectedForDeleteId.HasValue);
            // Cancel reuses OnEditModalClosed, so a cancelled delete also triggers a grid reload.
            builder.AddAttribute(228, "OnCancel", EventCallback.Factory.Create(this, OnEditModalClosed));
            builder.AddAttribute(229, "ConfirmText", "Προκειται να διαγραφεί η Ένταξη του Εργαζομένου. Είσαστε σίγουροι;");
            builder.AddAttribute(230, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Each column template casts its context with as to the row type. Number and date columns
        /// show their values with a bold label.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(28);
            builder.AddAttribute(29, "Title", "Τρόπος Ένταξης");
            builder.AddAttribute(30, "Field", "TroposEntaksisId");
            builder.AddAttribute(31, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                // Looks up the display text for the row's TroposEntaksisId. A missing id or an
                // unloaded lookup list renders nothing.
                templateBuilder.AddContent(32, TropoiEntaksis?.FirstOrDefault(te => te.Key == item.TroposEntaksisId)?.Value);
            }));
            // Editor for the same field: a filterable combo box over the lookup pairs that accepts
            // only listed values.
            builder.AddAttribute(33, "EditorTemplate", (RenderFragment<object>)(context => editorBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                editorBuilder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(34);
                editorBuilder.AddAttribute(35, "Class", "w-100");
                editorBuilder.AddAttribute(36, "FilterOperator", StringFilterOperator.Contains);
                editorBuilder.AddAttribute(37, "Data", TropoiEntaksis);
                editorBuilder.AddAttribute(38, "ValueField", "Key");
                editorBuilder.AddAttribute(39, "TextField", "Value");
                editorBuilder.AddAttribute(40, "AllowCustom", false);
                editorBuilder.AddAttribute(41, "Filterable", true);
                editorBuilder.AddAttribute(42, "Value", item.TroposEntaksisId);
                // The selected key is written straight onto the row object, so the edit changes
                // that instance in place.
                editorBuilder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<int>(this, value => item.TroposEntaksisId = value));
                editorBuilder.AddAttribute(44, "ValueExpression", (Expression<Func<int>>)(() => item.TroposEntaksisId));
                editorBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(46);
            builder.AddAttribute(47, "Title", "Φορέας Προέλευσης");
            builder.AddAttribute(48, "Field", "ForeasProeleusis");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(50);
            builder.AddAttribute(51, "Title", "Νομός Προέλευσης");
            builder.AddAttribute(52, "Field", "NomosProeleusis");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(54);
            builder.AddAttribute(55, "Title", "Ημ. Ένταξης");
            builder.AddAttribute(56, "Field", "ImerominiaEntaksis");
            builder.AddAttribute(57, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                templateBuilder.AddContent(58, FormatDate(item.ImerominiaEntaksis));
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(60);
            builder.AddAttribute(61, "Title", "Ημ. Λήξης");
            builder.AddAttribute(62, "Field", "ImerominiaLixis");
            builder.AddAttribute(63, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                templateBuilder.AddContent(64, FormatDate(item.ImerominiaLixis));
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(66);
            builder.AddAttribute(67, "Title", "Απόφαση");
            // Several composite columns bind Field to Id, so grid sorting on any of them orders by
            // Id rather than by the values shown.
            builder.AddAttribute(68, "Field", "Id");
            builder.AddAttribute(69, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                // The number and its line break appear only when the number is non-empty. The date
                // appears only when it has a value, so an empty record shows a blank cell.
                if (!string.IsNullOrEmpty(item.ApofasiArithmos))
                {
                    // AddLabeledText takes sequences 70 through 73, which is why the next number
                    // used here is 74.
                    AddLabeledText(templateBuilder, 70, "Αρ. Απόφ.: ", item.ApofasiArithmos);
                    templateBuilder.AddMarkupContent(74, "<br>");
                }
                if (item.ImerominiaApofasis.HasValue)
                {
                    AddLabeledText(templateBuilder, 75, "Ημ. Απόφ.: ", FormatDate(item.ImerominiaApofasis));
                }
            }));
            builder.AddAttribute(79, "EditorTemplate", (RenderFragment<object>)(context => editorBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                // The combined editor takes sequences 80 through 98, and the Protokollo and ΦΕΚ
                // columns below start at 114 and 148 to keep clear of each other.
                AddNumberAndDateEditor(editorBuilder, 80,
                    "Αρ. Απόφ.", item.ApofasiArithmos, value => item.ApofasiArithmos = value,
                    "Ημ. Απόφ.", item.ImerominiaApofasis, value => item.ImerominiaApofasis = value,
                    () => item.ImerominiaApofasis);
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(100);
            builder.AddAttribute(101, "Title", "Πρωτόκολλο");
            builder.AddAttribute(102, "Field", "Id");
            builder.AddAttribute(103, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                if (!string.IsNullOrEmpty(item.ProtokolloArithmos))
                {
                    AddLabeledText(templateBuilder, 104, "Αρ. Πρωτ.: ", item.ProtokolloArithmos);
                    templateBuilder.AddMarkupContent(108, "<br>");
                }
                if (item.ProtokolloImerominia.HasValue)
                {
                    AddLabeledText(templateBuilder, 109, "Ημ. Πρωτ.: ", FormatDate(item.ProtokolloImerominia));
                }
            }));
            builder.AddAttribute(113, "EditorTemplate", (RenderFragment<object>)(context => editorBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                AddNumberAndDateEditor(editorBuilder, 114,
                    "Αρ. Πρωτ.", item.ProtokolloArithmos, value => item.ProtokolloArithmos = value,
                    "Ημ. Πρωτ.", item.ProtokolloImerominia, value => item.ProtokolloImerominia = value,
                    () => item.ProtokolloImerominia);
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(134);
            builder.AddAttribute(135, "Title", "ΦΕΚ");
            builder.AddAttribute(136, "Field", "Id");
            builder.AddAttribute(137, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                if (!string.IsNullOrEmpty(item.FekArithmos))
                {
                    AddLabeledText(templateBuilder, 138, "Αρ. ΦΕΚ: ", item.FekArithmos);
                    templateBuilder.AddMarkupContent(142, "<br>");
                }
                if (item.ImerominiaFek.HasValue)
                {
                    AddLabeledText(templateBuilder, 143, "Ημ. ΦΕΚ: ", FormatDate(item.ImerominiaFek));
                }
            }));
            builder.AddAttribute(147, "EditorTemplate", (RenderFragment<object>)(context => editorBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                AddNumberAndDateEditor(editorBuilder, 148,
                    "Αρ. ΦΕΚ", item.FekArithmos, value => item.FekArithmos = value,
                    "Ημ. ΦΕΚ", item.ImerominiaFek, value => item.ImerominiaFek = value,
                    () => item.ImerominiaFek);
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(168);
            builder.AddAttribute(169, "Title", "Αρχείο");
            builder.AddAttribute(170, "Field", "Id");
            // This column is excluded from grid editing. It only offers the document upload
            // control.
            builder.AddAttribute(171, "Editable", false);
            builder.AddAttribute(172, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ErgazomenosEntaksiDto;
                // Only saved records, whose Id is above zero, get an upload control, since
                // documents are attached to an existing record id.
                if (item.Id > 0)
                {
                    templateBuilder.OpenComponent<UploadEggrafa>(173);
                    templateBuilder.AddAttribute(174, "Class", "form-group col-12 d-flex flex-column");
                    templateBuilder.AddAttribute(175, "ButtonsClass", "d-flex flex-column align-items-start");
                    templateBuilder.AddAttribute(176, "ColumnButtons", true);
                    templateBuilder.AddAttribute(177, "ViewOption", EggrafaViewOptions.MonoKoumpi);
                    templateBuilder.AddAttribute(178, "ErgazomenosId", ErgazomenosId);
                    templateBuilder.AddAttribute(179, "DmsDomainTypeId", (int?)item.Id);
                    // The domain type name given here and the filter name below are separate
                    // values, and UploadEggrafa receives both.
                    templateBuilder.AddAttribute(180, "DmsDomainTypeName", "EntaksiErgazomenou");
                    templateBuilder.AddAttribute(181, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.Entaksi.Name);
                    templateBuilder.AddAttribute(182, "Eggrafa", EggrafaEntaksis);
                    templateBuilder.AddAttribute(183, "TitlosModal", "Έγγραφα Ένταξης");
                    templateBuilder.AddAttribute(184, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                    // Forwards the child's changed list to this component's parent through
                    // OnEggrafaErgazomenouChange.
                    templateBuilder.AddAttribute(185, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, lst => OnEggrafaErgazomenouChange.InvokeAsync(lst)));
                    templateBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(187);
            builder.AddAttribute(188, "Title", "Ενέργειες");
            builder.AddAttribute(189, "Width", "100px");
            builder.AddAttribute(190, "Sortable", false);
            builder.AddAttribute(191, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var itm = context as ErgazomenosEntaksiDto;
                templateBuilder.OpenElement(192, "div");
                templateBuilder.AddAttribute(193, "class", "text-center");

                templateBuilder.OpenElement(194, "button");
                templateBuilder.AddAttribute(195, "class", "btn btn-outline-info btn-sm mb-0");
                templateBuilder.AddAttribute(196, "type", "button");
                // The edit button sets the row id, and the re-render then opens the modal with
                // that id.
                templateBuilder.AddAttribute(197, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedForEditId = itm.Id));
                templateBuilder.AddMarkupContent(198, "<i class=\"fas fa-edit\"></i>");
                templateBuilder.CloseElement();

                templateBuilder.OpenElement(200, "button");
                templateBuilder.AddAttribute(201, "class", "btn btn-outline-danger btn-sm mb-0");
                templateBuilder.AddAttribute(202, "type", "button");
                // The delete button sets only the pending delete id, which makes the confirmation
                // dialog visible.
                templateBuilder.AddAttribute(203, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectedForDeleteId = itm.Id));
                templateBuilder.AddMarkupContent(204, "<i class=\"fas fa-trash\"></i>");
                templateBuilder.CloseElement();

                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Modal body. It gets the edit id, where zero means create, along with the lookup list and
        /// the filtered documents, so the detail view needs no extra fetch for them.
        /// </summary>
        private void BuildEditModalContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EntaksiDetail>(217);
            builder.AddAttribute(218, "EntaksiId", SelectedForEditId);
            builder.AddAttribute(219, "ErgazomenosId", ErgazomenosId);
            builder.AddAttribute(220, "OnItemDeleted", EventCallback.Factory.Create(this, OnItemDeleted));
            builder.AddAttribute(221, "TropoiEntaksis", TropoiEntaksis);
            // Passes the parent's callback straight through, so document changes inside the modal
            // skip this component.
            builder.AddAttribute(222, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, OnEggrafaErgazomenouChange));
            builder.AddAttribute(223, "EggrafaEntaksis", EggrafaEntaksis);
            builder.CloseComponent();
        }

        /// <summary>
        /// Uses four consecutive sequence numbers starting at sequence. The label is inserted as
        /// raw markup, while the value is encoded text inside a bold element.
        /// </summary>
        private static void AddLabeledText(RenderTreeBuilder builder, int sequence, string label, string text)
        {
            builder.OpenElement(sequence, "span");
            builder.AddMarkupContent(sequence + 1, label);
            builder.OpenElement(sequence + 2, "b");
            builder.AddContent(sequence + 3, text);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Uses sequence through sequence+18, skipping sequence+10. A start of 80 therefore
        /// occupies 80 to 98, and callers must space their start values at least 19 apart.
        /// </summary>
        private void AddNumberAndDateEditor(RenderTreeBuilder builder, int sequence,
            string numberLabel, string number, Action<string> setNumber,
            string dateLabel, DateTime? date, Action<DateTime?> setDate,
            Expression<Func<DateTime?>> dateExpression)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "col-12 row");

            builder.OpenElement(sequence + 2, "div");
            builder.AddAttribute(sequence + 3, "class", "col-12");
            // The label is interpolated into raw markup, so its text is inserted without encoding.
            builder.AddMarkupContent(sequence + 4, $"<label>{numberLabel}</label>");
            builder.OpenElement(sequence + 5, "input");
            builder.AddAttribute(sequence + 6, "type", "text");
            builder.AddAttribute(sequence + 7, "class", "form-control");
            // A hand-written two-way binding: the current value is formatted into the input, and
            // onchange runs the setter through a binder.
            builder.AddAttribute(sequence + 8, "value", BindConverter.FormatValue(number));
            builder.AddAttribute(sequence + 9, "onchange", EventCallback.Factory.CreateBinder(this, setNumber, number));
            // Marks value as the attribute the onchange binding updates, so the renderer keeps the
            // input's DOM value in step with the bound value.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(sequence + 11, "div");
            builder.AddAttribute(sequence + 12, "class", "col-12");
            builder.AddMarkupContent(sequence + 13, $"<label>{dateLabel}</label>");
            // Nullable date picker. Its setter writes the chosen date back to the row, and the
            // expression identifies the bound property.
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(sequence + 14);
            builder.AddAttribute(sequence + 15, "Class", "form-control");
            builder.AddAttribute(sequence + 16, "Value", date);
            builder.AddAttribute(sequence + 17, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setDate));
            builder.AddAttribute(sequence + 18, "ValueExpression", dateExpression);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Formats as two-digit day, then two-digit month, then four-digit year separated by
        /// slashes. A null date gives null, which renders as empty content.
        /// </summary>
        private static string FormatDate(DateTime? date) => date?.ToString("dd/MM/yyyy");
    }
}
