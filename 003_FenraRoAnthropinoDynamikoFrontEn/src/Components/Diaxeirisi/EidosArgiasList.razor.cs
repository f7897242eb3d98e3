/*
 * A Blazor page at "/Diaxeirisi/EidosArgias" lists holiday kinds in a Telerik grid, with a
 * description filter, a type filter, create and edit links, and a delete flow that asks for
 * confirmation first. Both filter inputs feed OnFilterChanged from BaseList. The grid pulls rows
 * through ReadItems, and this class supplies them in LoadSubset from the HTTP service, using the
 * base class's SubsetRequest. The row's trash button only sets IdToDelete, which makes the dialog
 * visible. Confirming runs DeleteEidosArgias, and cancelling clears the id again.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    
    /// <summary>
    /// Only authenticated users reach this page, and LayoutChooser picks the layout it renders
    /// inside.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/EidosArgias")]
    public class EidosArgiasList : BaseList<EidosArgiasDto>
    {
        /// <summary>
        /// Built once, in the constructor, from the enum's descriptions. It serves as the combo
        /// box's data and as the lookup table the grid's type column uses to turn an enum value
        /// into text.
        /// </summary>
        public List<Pair<int, string>> TypoiArgias { get; set; }

        /// <summary>
        /// A value here means a delete is pending, and it keeps the confirmation dialog visible on
        /// each render. The trash button sets it; cancel or a finished delete clears it.
        /// </summary>
        public int? IdToDelete { get; set; }

        /// <summary>
        /// Keeps the chosen type between renders, because the combo box's Value is rebound from
        /// this field every time the tree is rebuilt.
        /// </summary>
        private int? SelectedTyposArgias;

        [Inject]
        public EidosArgiasHttpService EidosArgiasHttpService { get; set; }

        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; }

        public EidosArgiasList()
        {
            TypoiArgias = EnumHelper.GetDescriptionsList<TyposArgias>();
        }

        /// <summary>
        /// Runs only from the dialog's confirm button. The HasValue guard makes a confirm with
        /// nothing pending do nothing.
        /// </summary>
        private async Task DeleteEidosArgias()
        {
            if(IdToDelete.HasValue)
            {
                // If Delete throws, the lines after it are skipped: IdToDelete stays set and
                // neither the cache clear nor the grid reload happens.
                await EidosArgiasHttpService.Delete(IdToDelete.Value);
                IdToDelete = null;
                // Drops the cached pairs list of holiday kinds, so later lookups fetch it again
                // without the deleted kind, before the grid reloads its own data.
                PairsHttpService.ClearCachedEidiArgias();
                ReloadGridData();
            }
        }

        public override async Task LoadSubset()
        {
            // Replaces Subset with the server's page for the current SubsetRequest, which carries
            // the paging, sorting and filters collected by the base list.
            Subset = await EidosArgiasHttpService.GetFullSubset(SubsetRequest);
        }

        /// <summary>
        /// The tree is written by hand, so each sequence number is a fixed literal. Blazor's
        /// diffing relies on the same number meaning the same node on every render.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Είδη Αργίας");
            }));
            builder.CloseComponent();

            builder.OpenElement(4, "section");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "form-group d-flex flex-wrap");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "m-1");
            builder.AddMarkupContent(12, "<h6 class=\"mt-1\">Περιγραφή</h6>");
            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "class", "form-control mt-1");
            // The browser raises onchange when the field is committed, not on each keystroke. A
            // null value becomes a null filter text through the null-conditional ToString.
            builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "m-1");
            builder.AddMarkupContent(19, "<h6 class=\"mt-1\">Τύπος</h6>");
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(20);
            builder.AddAttribute(21, "Class", "w-100");
            builder.AddAttribute(22, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(23, "Data", TypoiArgias);
            builder.AddAttribute(24, "ValueField", "Key");
            builder.AddAttribute(25, "TextField", "Value");
            builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<int?>(this,
                x => OnFilterChanged(new PropertyFilter("TyposArgias", (SelectedTyposArgias = x).ToString()))));
            builder.AddAttribute(27, "Placeholder", "Επιλογή...");
            builder.AddAttribute(28, "Filterable", true);
            builder.AddAttribute(29, "ClearButton", true);
            builder.AddAttribute(30, "Value", SelectedTyposArgias);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "card");

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "card-header gradient-header py-1 d-flex flex-row");
            builder.AddMarkupContent(35, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-dove mr-1\"></i>Είδη Αργίας</h4>");
            builder.OpenComponent<NavLink>(36);
            builder.AddAttribute(37, "class", "btn btn-outline-light btn-sm my-auto");
            builder.AddAttribute(38, "href", "/diaxeirisi/EidosArgias/Create");
            builder.AddAttribute(39, "ChildContent", (RenderFragment)(linkBuilder =>
            {
                linkBuilder.AddMarkupContent(40, "Δημιουργία");
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "card-body");

            builder.OpenComponent<EgLoader>(44);
            builder.AddAttribute(45, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<TelerikGrid<EidosArgiasDto>>(47);
            builder.AddAttribute(48, "EnableLoaderContainer", false);
            builder.AddAttribute(49, "Pageable", true);
            builder.AddAttribute(50, "Sortable", true);
            builder.AddAttribute(51, "Resizable", true);
            builder.AddAttribute(52, "PageSize", SelectedPageSize);
            // The grid asks for data through ReadItems instead of holding its own list. The
            // reference captured below gives the base class access to the grid instance.
            builder.AddAttribute(53, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(54, "GridColumns", (RenderFragment)BuildGridColumns);
            builder.AddComponentReferenceCapture(87, value => Grid = (TelerikGrid<EidosArgiasDto>)value);
            builder.CloseComponent();

            builder.OpenComponent<EgMultiToggleButton>(89);
            builder.AddAttribute(90, "Data", AvailablePageSizes);
            builder.AddAttribute(91, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(92, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                async ps => await PageSizeChanged(ps)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<ConfirmationDialog>(94);
            builder.AddAttribute(95, "OnConfirm", EventCallback.Factory.Create(this, DeleteEidosArgias));
            // The dialog stays shown for exactly as long as a delete is pending.
            builder.AddAttribute(96, "Visible", IdToDelete.HasValue);
            // Cancel only forgets the pending id, which hides the dialog without calling the
            // service.
            builder.AddAttribute(97, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(98, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το είδος αργίας;");
            builder.AddAttribute(99, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// The columns go into the grid's GridColumns fragment. Each template receives the row as
        /// an object and casts it back to EidosArgiasDto.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(55);
            builder.AddAttribute(56, "Field", "Perigrafi");
            builder.AddAttribute(57, "Title", "Περιγραφή");
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(59);
            builder.AddAttribute(60, "Field", "TyposArgias");
            builder.AddAttribute(61, "Title", "Τύπος");
            builder.AddAttribute(62, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var eidosArgias = context as EidosArgiasDto;
                // The cell looks up the type's description by its enum value; a kind saved without
                // a type shows an empty cell.
                cellBuilder.AddContent(63, TypoiArgias.FirstOrDefault(x => x.Key == (int)eidosArgias.TyposArgias)?.Value);
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(65);
            builder.AddAttribute(66, "Title", "Ημέρα");
            builder.AddAttribute(67, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var eidosArgias = context as EidosArgiasDto;
                string text = "";
                // A value in ImeresApoPascha marks a holiday tied to Easter, and that case takes
                // precedence over the month and day fields.
                if (eidosArgias.ImeresApoPascha.HasValue)
                {
                    if (eidosArgias.ImeresApoPascha == 0)
                    {
                        text = "Ανήμερα του Πάσχα";
                    }
                    else
                    {
                        // The sign gives the direction and the absolute value gives the count. For
                        // example, -3 gives "3 ημέρες πριν το Πάσχα", and 1 gives the singular "1
                        // ημέρα μετά το Πάσχα".
                        bool meta = eidosArgias.ImeresApoPascha > 0;
                        short imeres = Math.Abs(eidosArgias.ImeresApoPascha.Value);
                        text = $"{imeres} {(imeres == 1 ? "ημέρα" : "ημέρες")} {(meta ? "μετά" : "πριν")} το Πάσχα";
                    }
                }
                else
                {
                    // Fixed-date holidays show the month name followed by the day, e.g. month 3
                    // and day 25 render as the month's label and ", 25"; an unset month shows no
                    // label.
                    text = $"{UIUtils.MonthPairs.FirstOrDefault(x => x.Key == eidosArgias.Minas)?.Value}, {eidosArgias.Imera}";
                }
                cellBuilder.OpenElement(68, "span");
                cellBuilder.AddContent(69, text);
                cellBuilder.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(71);
            // Id is bound as the field, so the column can be sorted by id. The template below
            // replaces the id text with the two action buttons.
            builder.AddAttribute(72, "Field", "Id");
            builder.AddAttribute(73, "Title", "#");
            builder.AddAttribute(74, "Width", "100px");
            builder.AddAttribute(75, "Resizable", false);
            builder.AddAttribute(76, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var itm = context as EidosArgiasDto;
                cellBuilder.OpenComponent<NavLink>(77);
                cellBuilder.AddAttribute(78, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                // The edit link goes to the same route with the row's id appended. The Create link
                // in the header uses "Create" in that position instead.
                cellBuilder.AddAttribute(79, "href", $"/diaxeirisi/EidosArgias/{itm.Id}");
                cellBuilder.AddAttribute(80, "ChildContent", (RenderFragment)(linkBuilder =>
                {
                    linkBuilder.AddMarkupContent(81, "<i class=\"fas fa-edit\"></i>");
                }));
                cellBuilder.CloseComponent();

                cellBuilder.OpenElement(83, "button");
                cellBuilder.AddAttribute(84, "class", "my-0 btn btn-sm btn-outline-danger");
                // Clicking only marks this row's id as pending, and the service call waits for the
                // dialog's confirm. Each row's lambda captures its own itm, so the id matches the
                // row clicked.
                cellBuilder.AddAttribute(85, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { IdToDelete = itm.Id; }));
                cellBuilder.AddMarkupContent(86, "<i class=\"fas fa-trash-alt\"></i>");
                cellBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
    }
}
