/*
 * Shows one EidosMisthodosias record as an editable form, loading it by its route id or starting
 * from an empty DTO, and sends it back to EidosMisthodosiasHttpService as an update or a create.
 * OnInitializedAsync fills the choice list, Model, IsEditable and SelectedDedomenaParousiologiou,
 * in that order, because GetSelectedDedomenaParousiologiou reads both the choice list and Model.
 * The flags value DedomenaParousiologiouPouMporeiNaXrisimopoiisei is split into a list for the
 * Telerik MultiSelect when the page loads, and OR-ed back together only in OnSaveClicked. Turning
 * the retroactive switch on or off runs OnEinaiAnadromikoChanged, which sets IsEditable and resets
 * the two dependent switches. The markup is built by hand in BuildRenderTree, which shows only the
 * header while Model is still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EidosMisthodosias
{
    /// <summary>
    /// The :int constraint means only integer segments match this route, so a new record is reached
    /// through an id of zero or less.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/EidosMisthodosias/{EidosMisthodosiasId:int}")]
    public class EidosMisthodosiasDetail : ComponentBase
    {
        /// <summary>
        /// Filled from the route segment; OnInitializedAsync treats null, zero and negative values
        /// alike as a new record.
        /// </summary>
        [Parameter]
        public int? EidosMisthodosiasId { get; set; }

        [Inject]
        public EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; set; }

        [Inject]
        NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// Stays null until the awaited load in OnInitializedAsync finishes, which is why
        /// BuildRenderTree checks it before drawing the form.
        /// </summary>
        public EidosMisthodosiasDetailDto Model { get; set; }

        /// <summary>
        /// Aπο εδώ ελέγχονται ποία πεδία του μοντέλου θα είναι editable(true) ή όχι
        /// </summary>
        public bool IsEditable { get; set; }

        /// <summary>
        /// Enum value and description pairs offered by the MultiSelect; it is also the set of keys
        /// GetSelectedDedomenaParousiologiou tests against the stored flags.
        /// </summary>
        public List<Pair<ParousiologioEidosDedomenon, string>> KatastasiParousiologiouEidosDedomenon { get; set; }

        /// <summary>
        /// Από εδώ χειριζόμαστε την καταστάσεις που θα χρησιμοποιήσουμε από το Telerik MultiSelect (η λίστα που 
        /// θα αποδοθεί στον ίδιο τον έλεγχο)
        /// </summary>
        public List<ParousiologioEidosDedomenon> SelectedDedomenaParousiologiou { get; set; }
        /// <summary>
        /// Runs once when the component is created; the page can render between the awaits, with
        /// Model still null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            // Tipota is the value OnSaveClicked starts from before OR-ing the selections in, so it
            // is kept out of the choices the user can pick.
            KatastasiParousiologiouEidosDedomenon = EnumHelper.GetDescriptionsListEnum<ParousiologioEidosDedomenon>().Where(x => x.Key != ParousiologioEidosDedomenon.Tipota).ToList();


            // Only a positive id leads to a server fetch; for example an id of 0 or -3 gives a
            // blank DTO with Id 0.
            if (EidosMisthodosiasId != null && EidosMisthodosiasId.Value > 0)
            {
                Model = await EidosMisthodosiasHttpService.GetById(EidosMisthodosiasId.Value);
            }
            else
            {
                Model = new EidosMisthodosiasDetailDto();
            }

            // IsEditable starts from the value the record had when the page loaded;
            // OnEinaiAnadromikoChanged keeps it in step with the retroactive switch.
            if (Model.EinaiAnadromiko)
            {
                IsEditable = true;
            }

            // Must come after Model and KatastasiParousiologiouEidosDedomenon are set, since the
            // method reads both of them.
            this.SelectedDedomenaParousiologiou = GetSelectedDedomenaParousiologiou();

        }

        /// <summary>
        /// Εδώ γίνεται η αποθήκευση τόσο στην περίπτωση ενημέρωσης (όταν γνωρίζουμε το id) όσο και όταν κάνουμε νέα εγγραφή
        /// </summary>
        public async Task OnSaveClicked()
        {

            // The flags are rebuilt from scratch, so a choice removed in the MultiSelect is
            // dropped; for example, picking A and B stores Tipota | A | B.
            this.Model.DedomenaParousiologiouPouMporeiNaXrisimopoiisei = ParousiologioEidosDedomenon.Tipota;
            foreach (ParousiologioEidosDedomenon parousiologioDedomenon in this.SelectedDedomenaParousiologiou)
            {
                this.Model.DedomenaParousiologiouPouMporeiNaXrisimopoiisei |= parousiologioDedomenon;
            }

            // A positive Id means the record already exists on the server; anything else is sent
            // as a new record.
            if (Model.Id > 0)
            {
                await EidosMisthodosiasHttpService.Update(Model);
            }
            else
            {
                EidosMisthodosiasDetailDto konti = await EidosMisthodosiasHttpService.Create(Model);

                // If Create returns null, Model keeps Id 0 and the page stays as it was, so the
                // user can press the button again.
                if (konti != null)
                {
                    // Model is replaced before navigating so the returned Id is what the next
                    // render and the new URL use; the history list and the "Αποθήκευση" label both
                    // depend on Id > 0.
                    Model = konti;
                    NavigationManager.NavigateTo($"/Diaxeirisi/EidosMisthodosias/{Model.Id}");
                }

            }
            // Makes the form re-render with the updated Model after either branch.
            StateHasChanged();
        }

        // Αν το είδος είναι αναδρομικό επιτρέπουμε στην οθόνη να ορίσει ότι είναι υποχρεωτικό να υπολογίσει ή να πληρώσει 
        // αναδρομικά το ύψος του ποσοστού
        private void OnEinaiAnadromikoChanged()
        {
            // Reads Model.EinaiAnadromiko, so it depends on the switch's ValueChanged handler
            // having already written the new value; the two dependent switches are enabled exactly
            // when the record is retroactive.
            IsEditable = Model.EinaiAnadromiko;
            if (Model.EinaiAnadromiko)
            {
                // Turning the switch on sets calculation to off and payment to on, and both stay
                // editable afterwards.
                Model.EpitrepeteYpologismosAnadromikon = false;
                Model.EpitrepetePliromiAnadromikon = true;              
                return;
            }

            // Turning the switch off clears both dependent values, and IsEditable being false
            // locks them.
            Model.EpitrepeteYpologismosAnadromikon = false;
            Model.EpitrepetePliromiAnadromikon = false;
        }


        /// <summary>
        /// Μας πληροφορεί ποίες από τις επιλογές του παρουσιολογίου είναι επιλεγμένες
        /// </summary>
        private List<ParousiologioEidosDedomenon> GetSelectedDedomenaParousiologiou()
        {
            // Collects every offered key whose bits are all present in the stored flags; for
            // example stored A | B gives the list [A, B].
            List<ParousiologioEidosDedomenon> selectedParousiologiaDedomena = new List<ParousiologioEidosDedomenon>();
            foreach(Pair<ParousiologioEidosDedomenon, string> parousiologioEidos in this.KatastasiParousiologiouEidosDedomenon)
            {
                // HasFlag is true only when every bit of the key is set in the stored value; the
                // Tipota test keeps the empty value out even if the choice list contained it.
                if(this.Model.DedomenaParousiologiouPouMporeiNaXrisimopoiisei.HasFlag(parousiologioEidos.Key) && parousiologioEidos.Key != ParousiologioEidosDedomenon.Tipota)
                {
                    selectedParousiologiaDedomena.Add(parousiologioEidos.Key);
                }
            }
            return selectedParousiologiaDedomena;
        }

        /// <summary>
        /// The sequence numbers are fixed literals, which the Blazor diff uses to match elements
        /// between renders, so they must stay constant per call site when the markup changes.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1");
            builder.OpenElement(4, "a");
            builder.AddAttribute(5, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(6, "href", "/Diaxeirisi/EidosMisthodosias");
            builder.AddMarkupContent(7, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-title mr-auto my-auto");
            builder.OpenElement(11, "h4");
            builder.AddAttribute(12, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(13, "<i class=\"fas fa-file-signature mr-1\"></i>");
            // While Model is null, Model?.Id == 0 compares null with 0 and yields false, so the
            // title is built as for an existing record.
            builder.AddContent(14, UIUtils.PageHeaderTitle("Είδους Μισθοδοσίας", Model?.Perigrafi, Model?.Id == 0));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            if (Model != null)
            {
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "card my-0");
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "card-body");
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "row mb-2");

                // Κωδικός
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "col-md-4 form-group");
                builder.AddMarkupContent(23, "<label>Κωδικός Έγκριτος</label>");
                builder.OpenElement(24, "input");
                builder.AddAttribute(25, "class", "form-control");
                builder.AddAttribute(26, "type", "text");
                // KodikosTaldevel is shown disabled and has no onchange binder, so this page never
                // changes it.
                builder.AddAttribute(27, "value", Model.KodikosTaldevel);
                builder.AddAttribute(28, "disabled");
                builder.CloseElement();
                builder.CloseElement();

                // Κωδικός Εμφάνισης
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "col-md-4 form-group");
                builder.AddMarkupContent(32, "<label>Κωδικός Εμφάνισης</label>");
                builder.OpenElement(33, "input");
                builder.AddAttribute(34, "class", "form-control");
                builder.AddAttribute(35, "type", "text");
                // Disabled while Id is 0, so the display code can be typed only after the record
                // has been created.
                builder.AddAttribute(36, "disabled", Model.Id == 0);
                builder.AddAttribute(37, "value", BindConverter.FormatValue(Model.KodikosEmfanisis));
                // The binder writes the text into Model when the input loses focus;
                // SetUpdatesAttributeName tells the renderer the browser changes value itself.
                builder.AddAttribute(38, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.KodikosEmfanisis = value, Model.KodikosEmfanisis));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // Περιγραφή
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "class", "col-md-4 form-group");
                builder.AddMarkupContent(42, "<label>Περιγραφή</label>");
                builder.OpenElement(43, "input");
                builder.AddAttribute(44, "class", "form-control");
                builder.AddAttribute(45, "type", "text");
                builder.AddAttribute(46, "value", BindConverter.FormatValue(Model.Perigrafi));
                builder.AddAttribute(47, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // Είναι Αναδρομικό
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "col-md-3 form-group d-flex flex-column");
                builder.AddMarkupContent(51, "<label>Είναι Αναδρομικό</label>");
                builder.OpenComponent<TelerikSwitch<bool>>(52);
                // OnChange runs OnEinaiAnadromikoChanged, which updates IsEditable and the two
                // switches below.
                builder.AddAttribute(53, "OnChange", EventCallback.Factory.Create<object>(this, OnEinaiAnadromikoChanged));
                builder.AddAttribute(54, "OnLabel", "Nαι");
                builder.AddAttribute(55, "OffLabel", "Oχι");
                builder.AddAttribute(56, "Value", Model.EinaiAnadromiko);
                builder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.EinaiAnadromiko = value));
                builder.AddAttribute(58, "ValueExpression", (Expression<Func<bool>>)(() => Model.EinaiAnadromiko));
                builder.CloseComponent();
                builder.CloseElement();

                // Επιτρέπεται ο Υπολογισμός Αναδρομικών
                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "col-md-3 form-group d-flex flex-column");
                builder.AddMarkupContent(62, "<label>Επιτρέπεται ο Υπολογισμός Αναδρομικών</label>");
                builder.OpenComponent<TelerikSwitch<bool>>(63);
                // Follows IsEditable, which is set on load and by OnEinaiAnadromikoChanged.
                builder.AddAttribute(64, "Enabled", IsEditable);
                builder.AddAttribute(65, "OnLabel", "Nαι");
                builder.AddAttribute(66, "OffLabel", "Oχι");
                builder.AddAttribute(67, "Value", Model.EpitrepeteYpologismosAnadromikon);
                builder.AddAttribute(68, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.EpitrepeteYpologismosAnadromikon = value));
                builder.AddAttribute(69, "ValueExpression", (Expression<Func<bool>>)(() => Model.EpitrepeteYpologismosAnadromikon));
                builder.CloseComponent();
                builder.CloseElement();

                // Επιτρέπεται η Πληρωμή Αναδρομικών
                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "col-md-3 form-group d-flex flex-column");
                builder.AddMarkupContent(73, "<label>Επιτρέπεται η Πληρωμή Αναδρομικών</label>");
                builder.OpenComponent<TelerikSwitch<bool>>(74);
                builder.AddAttribute(75, "Enabled", IsEditable);
                builder.AddAttribute(76, "OnLabel", "Nαι");
                builder.AddAttribute(77, "OffLabel", "Oχι");
                builder.AddAttribute(78, "Value", Model.EpitrepetePliromiAnadromikon);
                builder.AddAttribute(79, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.EpitrepetePliromiAnadromikon = value));
                builder.AddAttribute(80, "ValueExpression", (Expression<Func<bool>>)(() => Model.EpitrepetePliromiAnadromikon));
                builder.CloseComponent();
                builder.CloseElement();

                // Δεδομένα Παρουσιολογίου
                builder.OpenElement(82, "div");
                builder.AddAttribute(83, "class", "col-md-3 form-group d-flex flex-column");
                builder.AddMarkupContent(84, "<label>Δεδομένα Παρουσιολογίου που μπορεί να χρησιμοποιήσει</label>");
                // Picks by the Pair's Key and shows its Value text; picks go only to
                // SelectedDedomenaParousiologiou, and Model's flags change only when OnSaveClicked
                // runs.
                builder.OpenComponent<TelerikMultiSelect<Pair<ParousiologioEidosDedomenon, string>, ParousiologioEidosDedomenon>>(85);
                builder.AddAttribute(86, "Class", "w-100");
                builder.AddAttribute(87, "Data", KatastasiParousiologiouEidosDedomenon);
                builder.AddAttribute(88, "ValueField", "Key");
                builder.AddAttribute(89, "TextField", "Value");
                builder.AddAttribute(90, "Placeholder", "Επιλογή...");
                builder.AddAttribute(91, "Filterable", true);
                builder.AddAttribute(92, "Value", SelectedDedomenaParousiologiou);
                builder.AddAttribute(93, "ValueChanged", EventCallback.Factory.Create<List<ParousiologioEidosDedomenon>>(this, (List<ParousiologioEidosDedomenon> value) => SelectedDedomenaParousiologiou = value));
                builder.AddAttribute(94, "ValueExpression", (Expression<Func<List<ParousiologioEidosDedomenon>>>)(() => SelectedDedomenaParousiologiou));
                builder.CloseComponent();
                builder.CloseElement();

                // Σχόλια
                builder.OpenElement(96, "div");
                builder.AddAttribute(97, "class", "col-md-12 form-group");
                builder.AddMarkupContent(98, "<label>Σχόλια</label>");
                builder.OpenElement(99, "textarea");
                builder.AddAttribute(100, "class", "form-control");
                builder.AddAttribute(101, "value", BindConverter.FormatValue(Model.Sxolia));
                builder.AddAttribute(102, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Sxolia = value, Model.Sxolia));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // The instructions box appears only when Odigies has text; AddContent renders it
                // as plain text, not markup.
                if (!string.IsNullOrEmpty(Model.Odigies))
                {
                    builder.OpenElement(103, "div");
                    builder.AddAttribute(104, "class", "col-md-12 mt-1");
                    builder.OpenElement(105, "div");
                    builder.AddAttribute(106, "class", "alert alert-secondary");
                    builder.AddAttribute(107, "role", "alert");
                    builder.AddContent(108, Model.Odigies);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();

                // The history list needs a stored id, so it is left out while the record is new.
                if (Model.Id > 0)
                {
                    builder.OpenComponent<EidosMisthodosiasIstorikoList>(109);
                    builder.AddAttribute(110, "EidosMisthodosiasId", Model.Id);
                    builder.CloseComponent();
                }

                builder.OpenElement(111, "div");
                builder.AddAttribute(112, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
                builder.OpenComponent<EgButton>(113);
                builder.AddAttribute(114, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
                // The label follows the same Id > 0 test that OnSaveClicked uses to choose between
                // update and create.
                builder.AddAttribute(115, "ButtonText", Model.Id > 0 ? "Αποθήκευση" : "Δημιουργία");
                builder.CloseComponent();
                builder.CloseElement();

                // Closes card-body; the next line closes the "card my-0" container that the form
                // started with.
                builder.CloseElement();
                builder.CloseElement();
            }

            // Closes the outer card opened at the top; it sits outside the Model check so the tree
            // stays balanced whether or not the form was drawn.
            builder.CloseElement();
        }
    }
}
