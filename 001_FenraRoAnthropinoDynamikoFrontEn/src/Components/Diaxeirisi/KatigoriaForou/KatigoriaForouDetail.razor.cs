/*
 * Shows one record of the route's `KatigoriaForou` as an editable card form. `OnInitializedAsync`
 * first loads the `Ergodotes` list, then either fetches the record by `KatigoriaForouId` or starts
 * a blank `ForosKatigoriaDto`. Each input in `BuildRenderTree` reads from and writes straight back
 * to `Model`, so `Model` is the single state the form edits. `OnSaveClicked` sends `Model` to
 * `Update` or `Create` and swaps in the DTO the service returns. The delete button opens
 * `ConfirmationDialog`; confirming it runs `Delete`, which removes the record and returns to the
 * list route.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.KatigoriaForou
{
    /// <summary>
    /// The `:int` route constraint means a segment that is not an integer never reaches this page,
    /// so `KatigoriaForouId` always parses. A value of 0 opens the page for a new record.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/KatigoriaForou/{KatigoriaForouId:int}")]
    public class KatigoriaForouDetail : ComponentBase
    {
        /// <summary>
        /// Filled from the route. Values above 0 load an existing record in `OnInitializedAsync`; 0
        /// or a negative value starts a blank DTO instead.
        /// </summary>
        [Parameter]
        public int KatigoriaForouId { get; set; }
        [Inject]
        public KatigoriaForouHttpService KatigoriaForouHttpService { get; set; }
        [Inject]
        public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }
        [Inject]
        public NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// Stays null until `OnInitializedAsync` assigns it. `BuildRenderTree` relies on that: it
        /// renders only the header and the dialog while the value is null.
        /// </summary>
        public ForosKatigoriaDto Model { get; set; }
        /// <summary>
        /// Data source for the employer combo box. It is loaded before `Model`, so it is already
        /// set on the first render where the form body appears.
        /// </summary>
        public List<ErgodotisPlainDto> Ergodotes { get; set; }

        /// <summary>
        /// Feeds the `Visible` parameter of `ConfirmationDialog`. The delete button sets it to true
        /// and `OnCancel` sets it back to false.
        /// </summary>
        public bool IsDeleteDialogOpen { get; set; }

        /// <summary>
        /// The render tree is built by hand, so each sequence number must stay a fixed constant
        /// tied to its position. Blazor diffs frames by these numbers. Numbers inside the
        /// conditional blocks are distinct from their neighbours so the renderer can tell when
        /// those blocks appear or disappear.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1");
            builder.OpenElement(4, "a");
            builder.AddAttribute(5, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(6, "href", "/Diaxeirisi/KatigoriaForou");
            builder.AddMarkupContent(7, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
            builder.AddMarkupContent(8, "\r\n        ");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-title mr-auto my-auto");
            builder.OpenElement(11, "h4");
            builder.AddAttribute(12, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(13, "<i class=\"fas fa-file-signature mr-1\"></i>\r\n                 ");
            // `?.` is needed because the header renders before `Model` exists. With a null
            // `Model`, `Model?.Id == 0` compares null to 0 and gives false. The third argument is
            // therefore true only for a loaded blank DTO whose `Id` is 0.
            builder.AddContent(14, UIUtils.PageHeaderTitle("Κατηγορία Φόρου", Model?.Onoma, Model?.Id == 0));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Everything inside this block dereferences `Model` directly, which is only valid once
            // the load has finished.
            if (Model != null)
            {
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "card-body");
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "row");

                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "form-group col-md-3");
                builder.AddMarkupContent(21, "<label>Όνομα</label>\r\n                    ");
                builder.OpenElement(22, "input");
                builder.AddAttribute(23, "class", "form-control");
                builder.AddAttribute(24, "type", "text");
                builder.AddAttribute(25, "value", BindConverter.FormatValue(Model.Onoma));
                // `CreateBinder` turns the DOM change event into an assignment to `Model.Onoma`.
                // `SetUpdatesAttributeName("value")` tells the renderer that this event changes
                // the element's value attribute, which keeps later diffs in sync with what the
                // user typed. The same pattern repeats for the other text fields.
                builder.AddAttribute(26, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Onoma = value, Model.Onoma));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(27, "\r\n                ");

                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "form-group col-md-3");
                builder.AddMarkupContent(30, "<label>Νομολογία</label>\r\n                    ");
                builder.OpenElement(31, "input");
                builder.AddAttribute(32, "class", "form-control");
                builder.AddAttribute(33, "type", "text");
                builder.AddAttribute(34, "value", BindConverter.FormatValue(Model.Nomologia));
                builder.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Nomologia = value, Model.Nomologia));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(36, "\r\n                ");

                builder.OpenElement(37, "div");
                builder.AddAttribute(38, "class", "form-group col-md-3");
                builder.AddMarkupContent(39, "<label>Περιγραφή στις Βεβαιώσεις</label>\r\n                    ");
                builder.OpenElement(40, "input");
                builder.AddAttribute(41, "class", "form-control");
                builder.AddAttribute(42, "type", "text");
                builder.AddAttribute(43, "value", BindConverter.FormatValue(Model.PerigrafiStisVevaioseis));
                builder.AddAttribute(44, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.PerigrafiStisVevaioseis = value, Model.PerigrafiStisVevaioseis));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(45, "\r\n                ");

                builder.OpenElement(46, "div");
                builder.AddAttribute(47, "class", "form-group col-md-3 d-flex flex-column mt-1");

                builder.OpenElement(48, "div");
                builder.AddAttribute(49, "class", "form-group");
                builder.AddMarkupContent(50, "<label>Υπολογισμός Φόρου με Εκκαθάριση</label>\r\n                        ");
                // The `Value`/`ValueChanged`/`ValueExpression` trio is the expanded form of
                // `@bind-Value`. `ValueExpression` identifies the bound property so form
                // validation can attach messages to this field.
                builder.OpenComponent<TelerikSwitch<bool>>(51);
                builder.AddAttribute(52, "Value", Model.YpologismosForouMeEkkatharisi);
                builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.YpologismosForouMeEkkatharisi = value));
                builder.AddAttribute(54, "ValueExpression", (Expression<Func<bool>>)(() => Model.YpologismosForouMeEkkatharisi));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(55, "\r\n                    ");

                builder.OpenElement(56, "div");
                builder.AddAttribute(57, "class", "form-group");
                builder.AddMarkupContent(58, "<label>Υπολογισμός Ειδικής Εισφοράς με Εκκαθάριση</label>\r\n                        ");
                builder.OpenComponent<TelerikSwitch<bool>>(59);
                builder.AddAttribute(60, "Value", Model.YpologismosEidikisEisforasMeEkkatharisi);
                builder.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.YpologismosEidikisEisforasMeEkkatharisi = value));
                builder.AddAttribute(62, "ValueExpression", (Expression<Func<bool>>)(() => Model.YpologismosEidikisEisforasMeEkkatharisi));
                builder.CloseComponent();
                builder.CloseElement();

                // This block exists only while `YpologismosForouMeEkkatharisi` is false. Flipping
                // that switch re-renders the page and adds or removes the block. Hiding it does
                // not reset `SimmetexeiStisEkkatharisi`, so a previously set value is still sent
                // on save.
                if (!Model.YpologismosForouMeEkkatharisi)
                {
                    builder.OpenElement(63, "div");
                    builder.AddAttribute(64, "class", "form-group");
                    builder.AddMarkupContent(65, "<label class=\"d-flex align-items-center\">\r\n                                Συμμετέχει στη Εκκαθάριση ΦΜΥ\r\n                                <span class=\"ml-1 SimmetexeiStisEkkatharisi\"><i class=\"fa-regular fa-circle-question\"></i></span></label>\r\n                            ");
                    builder.OpenComponent<TelerikSwitch<bool>>(66);
                    builder.AddAttribute(67, "Value", Model.SimmetexeiStisEkkatharisi);
                    builder.AddAttribute(68, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.SimmetexeiStisEkkatharisi = value));
                    builder.AddAttribute(69, "ValueExpression", (Expression<Func<bool>>)(() => Model.SimmetexeiStisEkkatharisi));
                    builder.CloseComponent();
                    builder.AddMarkupContent(70, "\r\n\r\n                            ");

                    builder.OpenComponent<TelerikTooltip>(71);
                    // The selector must match the `SimmetexeiStisEkkatharisi` class on the span in
                    // the label markup above. Renaming either one detaches the tooltip without any
                    // compile error.
                    builder.AddAttribute(72, "TargetSelector", "span.SimmetexeiStisEkkatharisi");
                    builder.AddAttribute(73, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
                    {
                        tooltip.AddMarkupContent(74, "<p>Η κατηγορία φόρου δεν κάνει υπολογισμό με το ΦΜΥ (μπορεί να έχει ένα δικό της ποσοστό π.χ. 20%), αλλά τελικά εκκαθαρίζεται μαζί με το ΦΜΥ.</p>");
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(75, "\r\n                ");

                builder.OpenElement(76, "div");
                builder.AddAttribute(77, "class", "form-group col-md-4");
                builder.AddMarkupContent(78, "<label>Εργοδότης</label>\r\n                    ");
                // The value type is `int?`, so null means no employer is chosen and the
                // placeholder shows. `Id` and `Perigrafi` are passed as strings and looked up on
                // `ErgodotisPlainDto` by name at runtime, so renaming those properties breaks the
                // combo silently.
                builder.OpenComponent<TelerikComboBox<ErgodotisPlainDto, int?>>(79);
                builder.AddAttribute(80, "Class", "w-100");
                builder.AddAttribute(81, "Data", Ergodotes);
                builder.AddAttribute(82, "ValueField", "Id");
                builder.AddAttribute(83, "TextField", "Perigrafi");
                builder.AddAttribute(84, "Placeholder", "Επιλογή...");
                // Both filtering flags are off, so the full `Ergodotes` list is shown as loaded,
                // with no search box.
                builder.AddAttribute(85, "AllowFiltering", false);
                builder.AddAttribute(86, "Filterable", false);
                builder.AddAttribute(87, "Value", Model.ErgodotisId);
                builder.AddAttribute(88, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.ErgodotisId = value));
                builder.AddAttribute(89, "ValueExpression", (Expression<Func<int?>>)(() => Model.ErgodotisId));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(90, "\r\n                ");

                builder.OpenElement(91, "div");
                builder.AddAttribute(92, "class", "form-group col-md-4");
                builder.OpenComponent<StoicheiaMisthodosiasSearch>(93);
                builder.AddAttribute(94, "Required", true);
                builder.AddAttribute(95, "Label", "Πρότυπο Στοιχείο Μισθοδοσίας");
                // The cast to `int?` matches the search component's parameter type. On the way
                // back, `GetValueOrDefault` turns a cleared selection (null) into 0. For example,
                // choosing nothing stores `ForosStoicheioMisthodosiasProtypoId = 0`, unlike the
                // second search below, which keeps null.
                builder.AddAttribute(96, "StoicheioSelectedId", (int?)Model.ForosStoicheioMisthodosiasProtypoId);
                builder.AddAttribute(97, "TyposStoicheiou", (int?)5);
                builder.AddAttribute(98, "SelectedStoicheioProtypoIdChanged", EventCallback.Factory.Create<int?>(this, id => Model.ForosStoicheioMisthodosiasProtypoId = id.GetValueOrDefault()));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(99, "\r\n                ");

                builder.OpenElement(100, "div");
                builder.AddAttribute(101, "class", "form-group col-md-4");
                builder.OpenComponent<StoicheiaMisthodosiasSearch>(102);
                builder.AddAttribute(103, "Label", "Πρότυπο Στοιχείο Μισθοδοσίας Ειδικής Εισφοράς");
                builder.AddAttribute(104, "StoicheioSelectedId", Model.EidikiEisforaStoicheioMisthodosiasProtypoId);
                builder.AddAttribute(105, "TyposStoicheiou", (int?)5);
                // Here the callback passes the nullable id through unchanged, so clearing the
                // selection stores null on `Model`.
                builder.AddAttribute(106, "SelectedStoicheioProtypoIdChanged", EventCallback.Factory.Create<int?>(this, id => Model.EidikiEisforaStoicheioMisthodosiasProtypoId = id));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(107, "\r\n                ");

                builder.OpenElement(108, "div");
                builder.AddAttribute(109, "class", "form-group col-md-12");
                builder.AddMarkupContent(110, "<label>Σχόλια</label>\r\n                    ");
                builder.OpenElement(111, "textarea");
                builder.AddAttribute(112, "class", "form-control");
                builder.AddAttribute(113, "value", BindConverter.FormatValue(Model.Sxolia));
                builder.AddAttribute(114, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Sxolia = value, Model.Sxolia));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(115, "\r\n        ");

                builder.OpenElement(116, "div");
                builder.AddAttribute(117, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");
                builder.OpenElement(118, "button");
                builder.AddAttribute(119, "class", "btn btn-primary mr-1 mb-0 px-3");
                builder.AddAttribute(120, "type", "button");
                // The callback is created with `this` as receiver. After `OnSaveClicked`
                // completes, the component re-renders automatically, in addition to its own
                // explicit `StateHasChanged`.
                builder.AddAttribute(121, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OnSaveClicked)));
                builder.AddMarkupContent(122, "<i class=\"far fa-save\"></i> ");
                // The caption follows `Model.Id`: a blank DTO (`Id` 0) shows the create label, and
                // a loaded or just-created record shows the save label.
                builder.AddContent(123, Model.Id == 0 ? "ΔΗΜΙΟΥΡΓΙΑ" : "ΑΠΟΘΗΚΕΥΣΗ");
                builder.CloseElement();
                // The delete button is rendered only for a record that already has an id, so the
                // confirmation dialog can only be opened for a stored record.
                if (Model.Id != 0)
                {
                    builder.OpenElement(124, "button");
                    builder.AddAttribute(125, "class", "btn btn-danger mb-0 px-3");
                    builder.AddAttribute(126, "type", "button");
                    builder.AddAttribute(127, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => IsDeleteDialogOpen = true));
                    builder.AddMarkupContent(128, "<i class=\"fas fa-trash\"></i> ΔΙΑΓΡΑΦΗ\r\n                ");
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(129, "\r\n\r\n");

            // The dialog sits outside the `Model` null check, so it is part of every render.
            // `IsDeleteDialogOpen` is the only thing that controls whether it shows.
            builder.OpenComponent<ConfirmationDialog>(130);
            // Confirming runs `Delete`. `IsDeleteDialogOpen` is not cleared on this path because
            // `Delete` navigates away from the page.
            builder.AddAttribute(131, "OnConfirm", EventCallback.Factory.Create(this, new Func<Task>(Delete)));
            builder.AddAttribute(132, "Visible", IsDeleteDialogOpen);
            builder.AddAttribute(133, "OnCancel", EventCallback.Factory.Create(this, (object _) => IsDeleteDialogOpen = false));
            builder.AddAttribute(134, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Στοιχείο;");
            builder.AddAttribute(135, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// The two loads run one after the other, employers first. If either service call throws,
        /// `Model` stays null and only the header and dialog render. `StateHasChanged` requests a
        /// render once `Model` has been assigned.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            Ergodotes = await PairsMisthodosiaHttpService.GetErgodotes();
            if (KatigoriaForouId > 0)
            {
                this.Model = await this.KatigoriaForouHttpService.GetById(KatigoriaForouId);
            }
            else
            {
                this.Model = new ForosKatigoriaDto();
            }
            StateHasChanged();
        }
        /// <summary>
        /// An `Id` above 0 goes to `Update`, anything else to `Create`. A non-null result replaces
        /// `Model` so values set by the server, such as a new `Id`, show in the form. A null result
        /// keeps the user's edits in place. After a successful create with returned `Id` 42, the
        /// URL becomes `/Diaxeirisi/KatigoriaForou/42` without a full reload. Blazor reuses this
        /// same component instance for the new route value, so the returned `Model` stays displayed
        /// and `OnInitializedAsync` does not run again.
        /// </summary>
        private async Task OnSaveClicked()
        {
            if (this.Model.Id > 0)
            {
                var returnValue = await this.KatigoriaForouHttpService.Update(this.Model);
                if (returnValue != null)
                {
                    this.Model = returnValue;
                }
            }
            else
            {
                var returnValue = await this.KatigoriaForouHttpService.Create(this.Model);
                if (returnValue != null)
                {
                    this.Model = returnValue;
                    NavigationManager.NavigateTo($"/Diaxeirisi/KatigoriaForou/{this.Model.Id}", false);
                }
            }
            StateHasChanged();
        }
        /// <summary>
        /// The result of the service call is not inspected. Navigation back to the list happens
        /// after the awaited call returns, and is skipped only if that call throws.
        /// </summary>
        private async Task Delete()
        {
            await this.KatigoriaForouHttpService.Delete(this.Model.Id);
            NavigationManager.NavigateTo("/Diaxeirisi/KatigoriaForou", false);
        }
    }
}
