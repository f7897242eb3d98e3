/*
 * Renders and edits one Eidikotita record as a Blazor page whose render tree is built by hand in
 * BuildRenderTree. OnInitializedAsync fills the category list and loads the record by route id, or
 * starts a blank record when the id is 0; until Model is set, only the two modals are drawn. Form
 * inputs write straight into Model, and OnSaveClicked sends Model to EidikotitaHttpService to
 * create or update it. Two picker modals are driven by the page's open flags. Choosing an entry in
 * the Eidikotita picker checks it, links it and copies its Klados into Model, and the unlink
 * button clears that link.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using static FenraRo.AnthropinoDynamiko.FrontEnd.Services.UIUtils;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Genika.Eidikotita
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/Eidikotita/{EidikotitaId:int}")]
    public class EidikotitaDetail : ComponentBase
    {
        /// <summary>
        /// Filled from the route segment; null or 0 means a blank new record.
        /// </summary>
        [Parameter]
        public int? EidikotitaId { get; set; }

        [Inject]
        public KladosHttpService KladosHttpService { get; set; }

        [Inject]
        public EidikotitaHttpService EidikotitaHttpService { get; set; }

        [Inject]
        public NavigationManager NavManager { get; set; }

        [Inject]
        public IToaster Toaster { get; set; }

        /// <summary>
        /// The record being edited. It is null until OnInitializedAsync finishes, so
        /// BuildRenderTree skips the form until then, and it is replaced by the server response
        /// after a successful save.
        /// </summary>
        public EidikotitaDto Model { get; set; }

        public Subset<EidikotitaDto> Eidikotites { get; set; }

        /// <summary>
        /// Key/Value pairs for the category combo box, which reads Key as the selected value and
        /// Value as the shown text (see ValueField and TextField below).
        /// </summary>
        public List<Pair<KatigoriaEkpaidefsis?, string>> KatigoriesEkpaidefsis { get; set; }

        public KladosDto KladosToDelete { get; set; }

        /// <summary>
        /// Passed to EgLoader on every render.
        /// </summary>
        public bool IsLoading { get; set; }
        /// <summary>
        /// Open flags for the two picker modals. The click handlers set them to true, and they are
        /// reset when a modal reports closing or a selection is accepted.
        /// </summary>
        public bool IsAddNeoKladoModalOpen { get; set; }
        public bool IsAddNeaEidikotitaModalOpen { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer's diff can match frames between
        /// renders; any new frame needs its own unused number, including inside the conditional
        /// blocks. The header, form and footer are drawn only when Model is set, while both modals
        /// are always added.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "card");

                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1");
                builder.OpenElement(4, "a");
                builder.AddAttribute(5, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
                builder.AddAttribute(6, "href", "/Diaxeirisi/Eidikotita");
                builder.AddMarkupContent(7, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
                builder.CloseElement();
                builder.AddMarkupContent(8, "\r\n            ");
                builder.OpenElement(9, "div");
                builder.AddAttribute(10, "class", "card-title mr-auto my-auto");
                builder.OpenElement(11, "h4");
                builder.AddAttribute(12, "class", "card-title py-1 my-auto mr-auto");
                builder.AddMarkupContent(13, "<i class=\"fas fa-file-signature mr-1\"></i>\r\n                    ");
                // The third argument is true only for an unsaved record (Id 0); PageHeaderTitle
                // receives it together with the description.
                builder.AddContent(14, PageHeaderTitle("Ειδικότητας", Model?.Perigrafi, Model?.Id == 0));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(15, "\r\n\r\n        ");

                builder.OpenComponent<EgLoader>(16);
                builder.AddAttribute(17, "IsLoading", IsLoading);
                builder.CloseComponent();
                builder.AddMarkupContent(18, "\r\n\r\n        ");

                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "card-body");
                builder.AddMarkupContent(21, "<h6 class=\"taldevel-underlined-panel-header mt-1\"><span>Βασικά Στοιχεία</span></h6>\r\n            ");
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "row");

                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "form-group col-3");
                builder.AddMarkupContent(26, "<label>Κωδικός Έγκριτος</label>\r\n                    ");
                builder.OpenElement(27, "input");
                builder.AddAttribute(28, "class", "form-control");
                builder.AddAttribute(29, "type", "text");
                builder.AddAttribute(30, "value", Model.KodikosTaldevel);
                // The two-argument AddAttribute adds the attribute with the value true, so this
                // field is always read-only.
                builder.AddAttribute(31, "disabled");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(32, "\r\n                ");

                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "form-group col-3");
                builder.AddMarkupContent(35, "<label>Περιγράφη</label>\r\n                    ");
                builder.OpenElement(36, "input");
                builder.AddAttribute(37, "class", "form-control");
                builder.AddAttribute(38, "type", "text");
                // A false value drops the attribute entirely, so the description is editable only
                // while the record has no value in the first code field.
                builder.AddAttribute(39, "disabled", !string.IsNullOrEmpty(Model.KodikosTaldevel));
                builder.AddAttribute(40, "value", BindConverter.FormatValue(Model.Perigrafi));
                // CreateBinder together with SetUpdatesAttributeName forms two-way binding: the
                // change event writes the string back into Model.Perigrafi, and the renderer
                // treats 'value' as updated by the browser itself.
                builder.AddAttribute(41, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Perigrafi = value, Model.Perigrafi));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(42, "\r\n                ");

                builder.OpenElement(43, "div");
                builder.AddAttribute(44, "class", "form-group col-3");
                builder.AddMarkupContent(45, "<label>Κατηγορία Εκπαίδευσης</label>\r\n                    ");
                builder.OpenComponent<TelerikComboBox<Pair<KatigoriaEkpaidefsis?, string>, KatigoriaEkpaidefsis?>>(46);
                builder.AddAttribute(47, "Class", "w-100");
                builder.AddAttribute(48, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(49, "Placeholder", "Επιλογή...");
                builder.AddAttribute(50, "Filterable", true);
                builder.AddAttribute(51, "Data", KatigoriesEkpaidefsis);
                builder.AddAttribute(52, "ValueField", "Key");
                builder.AddAttribute(53, "TextField", "Value");
                builder.AddAttribute(54, "ClearButton", false);
                // Like the other editable inputs, the combo is enabled only while the record has
                // no code, so a coded record can't be changed from this page.
                builder.AddAttribute(55, "Enabled", string.IsNullOrEmpty(Model.KodikosTaldevel));
                builder.AddAttribute(56, "Value", Model.KatigoriaEkpaidefsis);
                builder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<KatigoriaEkpaidefsis?>(this, value => Model.KatigoriaEkpaidefsis = value));
                // ValueExpression tells the Telerik component which property it is bound to and
                // must name the same member that ValueChanged writes.
                builder.AddAttribute(58, "ValueExpression", (Expression<Func<KatigoriaEkpaidefsis?>>)(() => Model.KatigoriaEkpaidefsis));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(59, "\r\n                ");

                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "form-group col-3 d-flex flex-column");
                builder.AddMarkupContent(62, "<label>Επικίνδυνες & Ανθυγιεινές Εργασίες</label>\r\n                    ");
                builder.OpenComponent<TelerikSwitch<bool>>(63);
                builder.AddAttribute(64, "Enabled", string.IsNullOrEmpty(Model.KodikosTaldevel));
                builder.AddAttribute(65, "Value", Model.EpikindinesKaiAnthygieinesErgasies);
                builder.AddAttribute(66, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EpikindinesKaiAnthygieinesErgasies = value));
                builder.AddAttribute(67, "ValueExpression", (Expression<Func<bool>>)(() => Model.EpikindinesKaiAnthygieinesErgasies));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(68, "\r\n                ");

                builder.OpenElement(69, "div");
                builder.AddAttribute(70, "class", "form-group col-3");
                builder.AddMarkupContent(71, "<label>Ημ. Λήξης</label>\r\n                    ");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(72);
                builder.AddAttribute(73, "Format", "dd/MM/yyyy");
                // The expiry date is also locked while a new Eidikotita is linked, because
                // OnEpilogiEidikotitasClicked sets the date at link time; unlinking unlocks it
                // again.
                builder.AddAttribute(74, "Enabled", string.IsNullOrEmpty(Model.KodikosTaldevel) && !Model.NeaEidikotitaId.HasValue);
                builder.AddAttribute(75, "Value", Model.ImerominiaLixis);
                builder.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ImerominiaLixis = value));
                builder.AddAttribute(77, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaLixis));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(78, "\r\n                ");

                builder.OpenElement(79, "div");
                builder.AddAttribute(80, "class", "form-group col-3");
                builder.AddMarkupContent(81, "<label>Νέα Ειδικότητα</label>\r\n                    ");
                builder.OpenElement(82, "input");
                builder.AddAttribute(83, "class", "form-control");
                builder.AddAttribute(84, "type", "text");
                // Shows the linked Eidikotita's description; only the picker handler and the
                // unlink handler change it.
                builder.AddAttribute(85, "value", Model.NeaEidikotitaPerigrafi);
                builder.AddAttribute(86, "disabled");
                builder.CloseElement();
                builder.CloseElement();

                // The link button appears only for a record with no code, and the unlink button
                // also needs an existing link in NeaEidikotitaId.
                if (string.IsNullOrEmpty(Model.KodikosTaldevel))
                {
                    builder.OpenElement(87, "div");
                    builder.AddAttribute(88, "class", "form-group col-4");
                    builder.OpenElement(89, "button");
                    builder.AddAttribute(90, "class", "btn btn-primary m-0 mt-3");
                    builder.AddAttribute(91, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSisxetisiMeNeaEidikotitaClicked));
                    builder.AddMarkupContent(92, "Συσχέτιση με νέα Ειδικότητα");
                    builder.CloseElement();
                    if (string.IsNullOrEmpty(Model.KodikosTaldevel))
                    {
                        if (Model.NeaEidikotitaId.HasValue)
                        {
                            builder.OpenElement(93, "button");
                            builder.AddAttribute(94, "class", "btn btn-danger m-0 ml-1 mt-3");
                            builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAposisxetisiMeNeaEidikotitaClicked));
                            builder.AddMarkupContent(96, "Αποσυσχέτιση με την νέα Ειδικότητα");
                            builder.CloseElement();
                        }
                    }
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(97, "\r\n\r\n        ");

                builder.OpenElement(98, "div");
                builder.AddAttribute(99, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");
                builder.OpenElement(100, "button");
                builder.AddAttribute(101, "class", "btn btn-primary mb-0 mr-1 px-3");
                builder.AddAttribute(102, "type", "button");
                builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
                builder.AddMarkupContent(104, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ\r\n            ");
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }

            // This modal hosts KladosList in selection mode, limited by ShowOnlyMeKodikoEgrito. A
            // pick goes to OnEpilogiNeasEidikotitasClicked, which writes the Klados into Model and
            // closes the modal.
            builder.OpenComponent<Modal>(105);
            builder.AddAttribute(106, "FixedWidth", "90%");
            builder.AddAttribute(107, "Title", "Κλάδοι");
            builder.AddAttribute(108, "IsOpen", IsAddNeoKladoModalOpen);
            // When the modal is closed from its own controls, the flag is reset so the next render
            // keeps it shut.
            builder.AddAttribute(109, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsAddNeoKladoModalOpen = false));
            builder.AddAttribute(110, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<KladosList>(111);
                childBuilder.AddAttribute(112, "ShowOnlyMeKodikoEgrito", true);
                childBuilder.AddAttribute(113, "IsSelectionMode", true);
                childBuilder.AddAttribute(114, "OnEpilogiClicked", EventCallback.Factory.Create<KladosDto>(this, OnEpilogiNeasEidikotitasClicked));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(115, "\r\n\r\n");

            // This modal hosts EidikotitaList and passes the current Model.Id as
            // CurrentEidikotitaId. A pick is checked in OnEpilogiEidikotitasClicked before it is
            // accepted.
            builder.OpenComponent<Modal>(116);
            builder.AddAttribute(117, "FixedWidth", "90%");
            builder.AddAttribute(118, "Title", "Ειδικότητες");
            builder.AddAttribute(119, "IsOpen", IsAddNeaEidikotitaModalOpen);
            builder.AddAttribute(120, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsAddNeaEidikotitaModalOpen = false));
            builder.AddAttribute(121, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<EidikotitaList>(122);
                childBuilder.AddAttribute(123, "IsSelectionMode", true);
                childBuilder.AddAttribute(124, "CurrentEidikotitaId", Model.Id);
                childBuilder.AddAttribute(125, "ShowOnlyMeKodikoEgrito", true);
                childBuilder.AddAttribute(126, "OnEpilogiClicked", EventCallback.Factory.Create<EidikotitaDto>(this, OnEpilogiEidikotitasClicked));
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            // Built before the record loads so the combo already has its Data on the first render.
            KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsListEnumNullable<KatigoriaEkpaidefsis>();

            // A missing id and an id of 0 both start a blank EidikotitaDto. Its Id stays 0 until
            // it is saved, and that 0 later sends OnSaveClicked down the create path.
            if (EidikotitaId.HasValue && EidikotitaId.Value != 0)
            {
                Model = await EidikotitaHttpService.GetById(EidikotitaId.Value);
            }
            else
            {
                Model = new EidikotitaDto();
            }

            // Asks for a render now that Model is set, so the form replaces the empty page.
            StateHasChanged();
        }

        /// <summary>
        /// An Id of 0 means create: on a non-null response the page moves to the route with the
        /// server-assigned id, for example Id 57 leads to /Diaxeirisi/Eidikotita/57. Any other Id
        /// means an update in place. A null response from either call leaves the edited Model as it
        /// was.
        /// </summary>
        public async Task OnSaveClicked()
        {
            if (Model.Id == 0)
            {
                var resp = await EidikotitaHttpService.Create(Model);
                if (resp != null)
                {
                    Model = resp;
                    NavManager.NavigateTo($"/Diaxeirisi/Eidikotita/{Model.Id}");
                }
            }
            else
            {
                var resp = await EidikotitaHttpService.Update(Model);
                if (resp != null)
                {
                    Model = resp;
                }
            }

            // Runs after both paths whatever the response was, so KladosHttpService's cached
            // Klados-with-Eidikotites data is fetched again the next time it is needed.
            KladosHttpService.ClearCachedKladousMeEidikotites();
            StateHasChanged();
        }

        /// <summary>
        /// Opens the Klados picker modal; the flag takes effect at the next render.
        /// </summary>
        public void OnSisxetisiMeNeoKladoClicked()
        {
            IsAddNeoKladoModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// Removes only the link. The expiry date and Klados copied at link time stay on Model, and
        /// the expiry picker becomes editable again at the next render.
        /// </summary>
        public void OnAposisxetisiMeNeaEidikotitaClicked()
        {
            Model.NeaEidikotitaId = null;
            Model.NeaEidikotitaPerigrafi = null;
            StateHasChanged();
        }

        public void OnSisxetisiMeNeaEidikotitaClicked()
        {
            IsAddNeaEidikotitaModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// Clears the Klados on Model and leaves the Eidikotita link untouched.
        /// </summary>
        public void OnAposisxetisiMeNeoKladoClicked()
        {
            Model.KladosId = null;
            Model.KladosPerigrafi = null;
            StateHasChanged();
        }

        /// <summary>
        /// Called by the Klados picker. It copies the chosen Klados id and description into Model
        /// and then closes that modal.
        /// </summary>
        public void OnEpilogiNeasEidikotitasClicked(KladosDto e)
        {
            //alagi timwn stin forma
            Model.KladosId = e.Id;
            Model.KladosPerigrafi = e.Perigrafi;

            IsAddNeoKladoModalOpen = false;
            StateHasChanged();
        }

        /// <summary>
        /// Two checks must pass before linking. The chosen entry must have a code, and its
        /// KatigoriaEkpaidefsis must equal Model's; two nulls count as equal for nullable enums. If
        /// a check fails, an error toast is shown, Model is unchanged and the modal stays open.
        /// </summary>
        public void OnEpilogiEidikotitasClicked(EidikotitaDto e)
        {
            //elegxoi an oi times mporoun na laboun mera
            if (string.IsNullOrEmpty(e.KodikosTaldevel))
            {
                Toaster.Error("Η Συσχέτιση θα πρέπει να γίνει με Ειδικότητα που έχει Κωδικό Έγκριτο");
                return;
            }

            if (e.KatigoriaEkpaidefsis != Model.KatigoriaEkpaidefsis)
            {
                Toaster.Error("Η Συσχέτιση θα πρέπει να γίνει με Ειδικότητα που έχει την ίδια κατηγορία εκπαίδευσης με την Ειδικότητα");
                return;
            }

            //alagi timwn stin forma
            Model.ImerominiaLixis = new DateTime(2022, 12, 31);
            // After the fixed expiry date above is set, the linked Eidikotita's Klados is copied
            // over so that Model carries the same Klados as the entry it points to.
            Model.KladosId = e.KladosId;
            Model.KladosPerigrafi = e.KladosPerigrafi;

            // Setting NeaEidikotitaId locks the expiry picker and shows the unlink button at the
            // next render.
            Model.NeaEidikotitaId = e.Id;
            Model.NeaEidikotitaPerigrafi = e.Perigrafi;

            IsAddNeaEidikotitaModalOpen = false;
            StateHasChanged();
        }
    }
}
