/*
 * Renders an editable table of the payroll-type elements held in the parent-supplied Model list,
 * showing only the rows valid on a chosen reference date. Insert and delete change that same list
 * object directly, so the parent's list reflects every change. A Telerik date picker sets the
 * reference date, and each render rebuilds the table from FilteredModel. A modal hosts a selection
 * list whose chosen items come back through InsertSelectedProtypa as new rows. OnInitialized reads
 * Model to pick the starting date, so Model must be set before the component initializes.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.ProtypoMisthodosias
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
    using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
    using FenraRo.AnthropinoDynamiko.Utilities;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;

    [Layout(typeof(LayoutChooser))]
    public class ProtypoMisthodosiasEidosMisthodosiasStoicheiaList : ComponentBase
    {
        /// <summary>
        /// Id stamped onto every row created in InsertSelectedProtypa, linking new rows to their
        /// owning payroll type.
        /// </summary>
        [Parameter]
        public int ProtypoMisthodosiasEidosMisthodosiasId { get; set; }

        /// <summary>
        /// Must be non-null before OnInitialized, because both OnInitialized and FilteredModel run
        /// LINQ over it directly; rows are added and removed in place.
        /// </summary>
        [Parameter]
        public List<ProtypoMisthodosiasEidosMisthodosiasStoicheioDto> Model { get; set; }

        /// <summary>
        /// Options for each row's print-description combo box; the Key becomes the row's
        /// PerigrafiEktyposisId and the Value is the visible text.
        /// </summary>
        [Parameter]
        public List<Pair<int, string>> StoicheiaMisthodosiasEktyposis { get; set; }

        public List<ProtypoMisthodosiasEidosMisthodosiasStoicheioDto> FilteredModel
        {
            get
            {
                // With no reference date every row passes; with date D a row passes when
                // ImerominiaApo <= D and ImerominiaEos is null or >= D. For a row running 1 Jan to
                // 31 Mar, D = 15 Feb shows it and D = 1 Apr hides it. Each access builds a new
                // list, so edits to dates show up on the next render.
                return this.Model.Where(x => (this.ImerominiaAnaforas.HasValue && x.ImerominiaApo <= this.ImerominiaAnaforas.Value && (!x.ImerominiaEos.HasValue || x.ImerominiaEos.Value >= this.ImerominiaAnaforas.Value)) || !this.ImerominiaAnaforas.HasValue).ToList();
            }
        }

        /// <summary>
        /// Reference date for FilteredModel; null means no filtering.
        /// </summary>
        public DateTime? ImerominiaAnaforas { get; set; }

        public bool IsAddMoreStoicheiaOpen { get; set; }

        protected override void OnInitialized()
        {
            // If every row has an end date, the table starts at the latest end date, so the most
            // recently closed rows are shown. For end dates 31 Mar and 30 Jun, it starts at 30
            // Jun. If any row is open-ended, it starts at null and shows everything. On an empty
            // Model, Any is false and Max over the empty nullable sequence yields null.
            this.ImerominiaAnaforas = !this.Model.Any(x => !x.ImerominiaEos.HasValue) ? this.Model.Max(x => x.ImerominiaEos) : null;
        }

        /// <summary>
        /// Each selected item becomes a new row copying the item's id, abbreviation and group
        /// fields. Its Id is left at its default, its start is DateTime.Now and it has no end date.
        /// With a reference date set earlier than now, such rows are hidden by FilteredModel until
        /// the date is cleared or moved to now or later.
        /// </summary>
        public void InsertSelectedProtypa(List<StoicheioMisthodosiasProtypoListDto> lstSelected)
        {
            foreach (var item in lstSelected)
            {
                this.Model.Add(
                    new ProtypoMisthodosiasEidosMisthodosiasStoicheioDto()
                    {
                        ImerominiaApo = DateTime.Now,
                        ProtypoMisthodosiasEidosMisthodosiasId = this.ProtypoMisthodosiasEidosMisthodosiasId,
                        StoicheioMisthodosiasProtypoId = item.Id,
                        ProtypoSyntomografia = item.Syntomografia,
                        OmadasTyposPerigrafi = item.OmadasTyposPerigrafi,
                        OmadaKodikosTaldevel = item.OmadaKodikosTaldevel,
                        OmadaKodikosEmfanisis = item.OmadaKodikosEmfanisis,
                        TyposOmadasStoicheiouMisthodosias = item.TyposOmadasStoicheiouMisthodosias,
                    });
            }

            // Closing the modal and re-rendering happen in one step, so the new rows appear as the
            // dialog disappears.
            this.IsAddMoreStoicheiaOpen = false;
            this.StateHasChanged();
        }

        public void DeleteStoicheio(ProtypoMisthodosiasEidosMisthodosiasStoicheioDto stoicheio)
        {
            // The clicked row itself is removed, so newly inserted items, which all share the
            // default Id, are told apart.
            this.Model.Remove(stoicheio);

            this.StateHasChanged();
        }

        /// <summary>
        /// Render tree written by hand; every element keeps a fixed sequence number so Blazor's
        /// diff can match positions between renders. The row body reuses numbers 23–81 for each
        /// row, so rows are matched by order, not by key.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header py-1 d-flex flex-row justify-content-between");
            builder.AddMarkupContent(4, "<h4 class=\"card-title py-1 my-auto mr-auto\">Στοιχεία Είδους Μισθοδοσίας</h4>\r\n        ");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex");

            builder.OpenComponent<TelerikDatePicker<DateTime?>>(7);
            builder.AddAttribute(8, "Value", this.ImerominiaAnaforas);
            // Two-way binding: a picked date is stored immediately and the next render re-filters
            // the rows through FilteredModel.
            builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => this.ImerominiaAnaforas = value));
            builder.AddAttribute(10, "ValueExpression", (Expression<Func<DateTime?>>)(() => this.ImerominiaAnaforas));
            builder.CloseComponent();
            builder.AddMarkupContent(11, "\r\n            ");

            builder.OpenElement(12, "button");
            builder.AddAttribute(13, "class", "btn btn-sm btn-outline-light mb-0 ml-2");
            builder.AddAttribute(14, "type", "button");
            // Only flips the flag; the modal further down reads it as its IsOpen value.
            builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.IsAddMoreStoicheiaOpen = true));
            builder.AddMarkupContent(16, "<i class=\"fas fa-plus\"></i> Προσθήκη Στοιχείων Είδους Μισθοδοσίας \r\n            ");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "card-body");
            builder.OpenElement(19, "table");
            builder.AddAttribute(20, "class", "table table-bordered border-0");
            builder.AddMarkupContent(
                21,
                "<thead><tr>"
                + "<th scope=\"col\" class=\"text-center\">Id</th>"
                + "<th scope=\"col\" class=\"text-center\">Τύπος</th>"
                + "<th scope=\"col\" class=\"text-center\">Κωδικός</th>"
                + "<th scope=\"col\" class=\"text-center\">ΑΑ</th>"
                + "<th scope=\"col\" class=\"text-center\">Συντομογραφία</th>"
                + "<th scope=\"col\" class=\"text-center\">Περιγραφή Εκτύπωσης</th>"
                + "<th scope=\"col\" class=\"text-center\" style=\"width:100px\">Ημ/νία Από</th>"
                + "<th scope=\"col\" class=\"text-center\" style=\"width:100px\">Ημ/νία Έως</th>"
                + "<th scope=\"col\" class=\"text-center\" style=\"width:120px\">Ποσό</th>"
                + "<th scope=\"col\" class=\"text-center\" style=\"width:50px\"></th>"
                + "</tr></thead>");

            builder.OpenElement(22, "tbody");
            // Rows outside the reference date are not rendered but remain in Model, so they are
            // still kept and sent back with the rest.
            foreach (var stoicheio in this.FilteredModel)
            {
                builder.OpenElement(23, "tr");
                // Row colour depends only on the element's group type.
                builder.AddAttribute(24, "bgcolor", StoicheioMisthodosiasExtensions.GetBackgroundColorOmadas(stoicheio.TyposOmadasStoicheiouMisthodosias));

                builder.OpenElement(25, "td");
                builder.AddAttribute(26, "class", "text-center");
                builder.AddContent(27, stoicheio.Id);
                builder.AddContent(28, " ");
                // The code is appended in parentheses only when present; the same condition
                // disables the row's delete button.
                builder.AddContent(29, !string.IsNullOrEmpty(stoicheio.ProtypoMisthodosiasEidosMisthodosiasStoicheioKodikosTaldevel) ? "(Κωδ.Εγκρ.:" + stoicheio.ProtypoMisthodosiasEidosMisthodosiasStoicheioKodikosTaldevel + ")" : string.Empty);
                builder.CloseElement();

                builder.OpenElement(30, "td");
                builder.AddAttribute(31, "class", "text-center");
                builder.AddContent(32, stoicheio.OmadasTyposPerigrafi);
                builder.CloseElement();

                builder.OpenElement(33, "td");
                builder.AddAttribute(34, "class", "text-center");
                builder.AddContent(35, stoicheio.CombinedOmadaKodikos);
                builder.CloseElement();

                builder.OpenElement(36, "td");
                builder.AddAttribute(37, "class", "text-center");
                builder.AddContent(38, stoicheio.CombinedStoicheioKodikos);
                builder.CloseElement();

                builder.OpenElement(39, "td");
                builder.AddAttribute(40, "class", "text-center");
                builder.AddContent(41, stoicheio.ProtypoSyntomografia);
                builder.CloseElement();

                builder.OpenElement(42, "td");
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(43);
                builder.AddAttribute(44, "Class", "w-100");
                builder.AddAttribute(45, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(46, "Data", this.StoicheiaMisthodosiasEktyposis);
                builder.AddAttribute(47, "ValueField", "Key");
                builder.AddAttribute(48, "TextField", "Value");
                builder.AddAttribute(49, "Placeholder", "Επιλογή...");
                builder.AddAttribute(50, "Filterable", true);
                builder.AddAttribute(51, "ClearButton", true);
                builder.AddAttribute(52, "Value", stoicheio.PerigrafiEktyposisId);
                // The selection is written straight onto the row object; the clear button sets it
                // back to null.
                builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => stoicheio.PerigrafiEktyposisId = value));
                builder.AddAttribute(54, "ValueExpression", (Expression<Func<int?>>)(() => stoicheio.PerigrafiEktyposisId));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(55, "td");
                // The start date uses a non-nullable input, so a row always keeps a start date,
                // which the FilteredModel comparison relies on.
                builder.OpenComponent<TelerikDateInput<DateTime>>(56);
                builder.AddAttribute(57, "Width", "105px");
                builder.AddAttribute(58, "Value", stoicheio.ImerominiaApo);
                builder.AddAttribute(59, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => stoicheio.ImerominiaApo = value));
                builder.AddAttribute(60, "ValueExpression", (Expression<Func<DateTime>>)(() => stoicheio.ImerominiaApo));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(61, "td");
                // Clearing the end date makes the row open-ended, so FilteredModel shows it for
                // every reference date from its start onward.
                builder.OpenComponent<TelerikDateInput<DateTime?>>(62);
                builder.AddAttribute(63, "Width", "105px");
                builder.AddAttribute(64, "Value", stoicheio.ImerominiaEos);
                builder.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => stoicheio.ImerominiaEos = value));
                builder.AddAttribute(66, "ValueExpression", (Expression<Func<DateTime?>>)(() => stoicheio.ImerominiaEos));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(67, "td");
                builder.OpenComponent<TelerikNumericTextBox<decimal?>>(68);
                builder.AddAttribute(69, "Width", "120px");
                // The amount can only be typed when the row's AllowEditPoso is true; otherwise the
                // stored Poso is shown read-only.
                builder.AddAttribute(70, "Enabled", stoicheio.AllowEditPoso);
                builder.AddAttribute(71, "Decimals", 2);
                builder.AddAttribute(72, "Format", "C");
                builder.AddAttribute(73, "Value", stoicheio.Poso);
                builder.AddAttribute(74, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => stoicheio.Poso = value));
                builder.AddAttribute(75, "ValueExpression", (Expression<Func<decimal?>>)(() => stoicheio.Poso));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(76, "td");
                builder.OpenElement(77, "button");
                builder.AddAttribute(78, "class", "my-0 btn btn-sm btn-outline-danger");
                // The lambda captures this iteration's row, so each button removes its own row
                // even after the list changes.
                builder.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.DeleteStoicheio(stoicheio)));
                // Rows carrying a code cannot be deleted here; only rows without one, including
                // all newly inserted rows, can be removed.
                builder.AddAttribute(80, "disabled", !string.IsNullOrEmpty(stoicheio.ProtypoMisthodosiasEidosMisthodosiasStoicheioKodikosTaldevel));
                builder.AddMarkupContent(81, "<i class=\"fas fa-trash-alt\"></i>");
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Rendered after the card on every pass; visibility comes only from
            // IsAddMoreStoicheiaOpen, and ModalClosed resets the flag so the add button can open
            // it again.
            builder.OpenComponent<Modal>(82);
            builder.AddAttribute(83, "FixedWidth", "90%");
            builder.AddAttribute(84, "FixedHeight", "90%");
            builder.AddAttribute(85, "Title", "Επιλογή Στοιχείων Μισθοδοσίας");
            builder.AddAttribute(86, "IsOpen", this.IsAddMoreStoicheiaOpen);
            builder.AddAttribute(87, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => this.IsAddMoreStoicheiaOpen = false));
            builder.AddAttribute(88, "ChildContent", (RenderFragment)(childBuilder =>
            {
                // The element list runs in Select mode, and its AddSelectedProtypaClicked callback
                // hands the chosen items to InsertSelectedProtypa, which adds them and closes this
                // modal.
                childBuilder.OpenComponent<StoicheioMisthodosiasList>(89);
                childBuilder.AddAttribute(90, "Mode", ComponentListMode.Select);
                childBuilder.AddAttribute(91, "AddSelectedProtypaClicked", EventCallback.Factory.Create<List<StoicheioMisthodosiasProtypoListDto>>(this, new Action<List<StoicheioMisthodosiasProtypoListDto>>(this.InsertSelectedProtypa)));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
#pragma warning restore 1591
