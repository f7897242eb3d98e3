/*
 * Shows a comparison card for one employee, putting each stored value beside a newly fetched one
 * and letting the user choose which fields to overwrite. OnInitializedAsync fetches the comparison
 * model through one of two service calls, picked by TyposEnimerosis. InitializeModel then
 * pre-ticks every field whose new value differs and clears IsAllUpdated. BuildRenderTree draws one
 * checkbox row per field, plus a save button while anything differs. OnSaveClicked sends the whole
 * model, Update flags included, back through the service and hands the boolean result to the
 * parent.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos
{
    [Layout(typeof(LayoutChooser))]
    public class EnimerosiKartelas : ComponentBase
    {
        /// <summary>
        /// Selects which service call fills Model. A value matching neither branch leaves Model
        /// unset before InitializeModel runs.
        /// </summary>
        [Parameter]
        public TyposEnimerosisKartelasErgazomenou? TyposEnimerosis { get; set; } = default!;
        [Parameter]
        public int ErgazomenosId { get; set; }
        /// <summary>
        /// Raised after saving with the boolean returned by the service, so the parent can react to
        /// success or failure.
        /// </summary>
        [Parameter]
        public EventCallback<bool> OnErgazomenosSaved { get; set; }

        [Inject]
        public ErgazomenosProsopikoHttpService ergazomenosHttpService { get; set; }
        /// <summary>
        /// Each field wraps a Key/Value pair, where Key is the existing value and Value the new
        /// one, plus an Update flag marking it for saving.
        /// </summary>
        public PliroforiesErgazomenouProsEnimerosi Model { get; set; }

        public bool Isloading { get; set; }
        /// <summary>
        /// Starts true and only ever changes to false, inside ShouldUpdate. So the success banner
        /// shows exactly when no field was pre-ticked.
        /// </summary>
        public bool IsAllUpdated { get; set; } = true;

        protected override async Task OnInitializedAsync()
        {
            // Makes the loader visible while the fetch is awaited. BuildRenderTree always emits
            // the loader first, even before Model exists.
            Isloading = true;
            if (TyposEnimerosis == TyposEnimerosisKartelasErgazomenou.AlloiPara)
            {
                Model = await ergazomenosHttpService.EnimerosiErgazomenouApoErgani(ErgazomenosId);
            }
            else if (TyposEnimerosis == TyposEnimerosisKartelasErgazomenou.Beltiotopoiisi)
            {
                Model = await ergazomenosHttpService.EnimerosiApoGovHub(ErgazomenosId);
            }
            // Must run after Model is assigned, because it reads every field of the fetched model.
            InitializeModel();
            Isloading = false;
        }

        private async Task OnSaveClicked()
        {
            Isloading = true;
            // The full model is posted, not only the ticked fields. The Update flags are how the
            // receiving side knows what to apply.
            var res = await ergazomenosHttpService.EnimerosiKartelasErgazomenouApoPigi(Model);            
            await OnErgazomenosSaved.InvokeAsync(res);
            Isloading = false;
        }
        /// <summary>
        /// Looks up a model property by name via reflection and sets that property's own Update
        /// member to true on the current instance. It can only tick a field, never untick it.
        /// </summary>
        private void OnCheckBoxClicked(string propName)
        {
            var prop = Model
                            .GetType()
                            .GetProperty(propName);

            var propType = prop
                            .PropertyType
                            .GetProperty("Update");

            propType.SetValue(prop.GetValue(Model), true);
            StateHasChanged();
        }

        /// <summary>
        /// Runs ShouldUpdate on each field that is also rendered, in the same order. A field added
        /// to the model needs an entry here and in BuildRenderTree.
        /// </summary>
        private void InitializeModel()
        {
            ShouldUpdate(Model.Onoma);
            ShouldUpdate(Model.Eponimo);
            ShouldUpdate(Model.Fylo);
            ShouldUpdate(Model.ImerominiaGennisis);
            ShouldUpdate(Model.OnomaPatros);
            ShouldUpdate(Model.EponimoPatros);
            ShouldUpdate(Model.OnomaMitros);
            ShouldUpdate(Model.EponimoMitros);
            ShouldUpdate(Model.Amka);
            ShouldUpdate(Model.EidosTaftotitasId);
            ShouldUpdate(Model.ArithmosTaftotitas);
            ShouldUpdate(Model.ImerominiaTautotitas);
            ShouldUpdate(Model.EkdotisTautotitas);
            ShouldUpdate(Model.Odos);
            ShouldUpdate(Model.Arithmos);
            ShouldUpdate(Model.TK);
            ShouldUpdate(Model.Stathero);
            ShouldUpdate(Model.Email);
            ShouldUpdate(Model.Fax);
        }
        /// <summary>
        /// Compares existing and new values only for string, int?, DateTime? and Fylo? fields. A
        /// field of any other type is never pre-ticked. Null items are skipped, matching
        /// RenderPliroforia.
        /// </summary>
        private void ShouldUpdate<T>(PliroforiaErgazomenou<T> item)
        {
            if (item is null)
            {
                return;
            }
            if (item.GetType() == typeof(PliroforiaErgazomenou<string>))
            {
                var existingValue = (item.Value.Key as string);
                var itemValue = (item.Value.Value as string);
                // For strings, an empty or null new value never triggers an update. For example,
                // Key "Nikos" with Value "" stays unticked, while Key "Nikos" with Value "Niko" is
                // ticked.
                if(!string.IsNullOrEmpty(itemValue) && existingValue != itemValue)
                {
                    item.Update = true;
                    IsAllUpdated = false;
                    return;
                }               
            }
            else if (item.GetType() == typeof(PliroforiaErgazomenou<int?>))
            {
                var existingValue = (item.Value.Key as int?);
                var itemValue = (item.Value.Value as int?);
                // Same rule for nullable value types: a missing new value is ignored, and a
                // differing non-null one marks the field and the card as out of date.
                if (itemValue != null && existingValue != itemValue)
                {
                    item.Update = true;
                    IsAllUpdated = false;
                    return;
                }
            }
            else if (item.GetType() == typeof(PliroforiaErgazomenou<DateTime?>))
            {
                var existingValue = (item.Value.Key as DateTime?);
                var itemValue = (item.Value.Value as DateTime?);
                if (itemValue != null && existingValue != itemValue)
                {
                    item.Update = true;
                    IsAllUpdated = false;
                    return;
                }
            }
            else if (item.GetType() == typeof(PliroforiaErgazomenou<Fylo?>))
            {
                var existingValue = (item.Value.Key as Fylo?);
                var itemValue = (item.Value.Value as Fylo?);
                if (itemValue != null && existingValue != itemValue)
                {
                    item.Update = true;
                    IsAllUpdated = false;
                    return;
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Fixed sequence numbers let the Blazor diff match elements between renders. The
            // loader keeps sequence 0 regardless of which branch follows.
            builder.OpenComponent<EgLoader>(0);
            builder.AddAttribute(1, "IsLoading", Isloading);
            builder.CloseComponent();

            if (Model is null)
            {
                return;
            }

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "form-group row p-2");

            if (IsAllUpdated)
            {
                builder.AddMarkupContent(4, "<div class=\"col-md-12 alert alert-success\">\r\n                Η καρτέλα του Εργαζομένου είναι ενημερωμένη!\r\n            </div>");
            }

            // Each call passes its own sequence number and opens a region, so the inner numbering
            // restarting at 0 in RenderPliroforia does not collide between fields.
            RenderPliroforia(builder, 5, Model.Onoma, "Όνομα");
            RenderPliroforia(builder, 6, Model.Eponimo, "Επώνυμο");
            RenderPliroforia(builder, 7, Model.Fylo, "Φύλλο");
            RenderPliroforia(builder, 8, Model.ImerominiaGennisis, "Ημ. Γέννησης");
            RenderPliroforia(builder, 9, Model.OnomaPatros, "Όνομα Πατρός");
            RenderPliroforia(builder, 10, Model.EponimoPatros, "Επώνυμο Πατρός");
            RenderPliroforia(builder, 11, Model.OnomaMitros, "Όνομα Μητρός");
            RenderPliroforia(builder, 12, Model.EponimoMitros, "Επώνυμο Μητρός");
            RenderPliroforia(builder, 13, Model.Amka, "ΑΜΚΑ");
            RenderPliroforia(builder, 14, Model.EidosTaftotitasId, "EidosTaftotitasId");
            RenderPliroforia(builder, 15, Model.ArithmosTaftotitas, "Αριθμός Ταυτότητας");
            RenderPliroforia(builder, 16, Model.ImerominiaTautotitas, "Ημ. Ταυτότητας");
            RenderPliroforia(builder, 17, Model.EkdotisTautotitas, "Εκδότης Ταυτότητας");
            RenderPliroforia(builder, 18, Model.Odos, "Οδός");
            RenderPliroforia(builder, 19, Model.Arithmos, "Αριθμός");
            RenderPliroforia(builder, 20, Model.TK, "Τ.Κ.");
            RenderPliroforia(builder, 21, Model.Stathero, "Σταθερό");
            RenderPliroforia(builder, 22, Model.Email, "Email");
            // The last row passes false, so its title span gets no bold class.
            RenderPliroforia(builder, 23, Model.Fax, "Fax", false);

            // The save button appears only if some field was pre-ticked at load. Ticking boxes by
            // hand does not change IsAllUpdated, so it never brings the button back.
            if (!IsAllUpdated)
            {
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
                builder.OpenElement(26, "button");
                builder.AddAttribute(27, "class", "btn btn-primary mr-1 px-3");
                builder.AddAttribute(28, "type", "button");
                builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
                builder.AddMarkupContent(30, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ\r\n                ");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        private void RenderPliroforia<T>(RenderTreeBuilder builder, int sequence, PliroforiaErgazomenou<T> item, string titlos, bool entono = true)
        {
            if (item is null)
            {
                return;
            }

            // The region scopes sequence numbers 0–17 to this row. Skipping a null item leaves the
            // surrounding sequence gaps harmless.
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-12 d-flex align-items-center");

            builder.OpenComponent<TelerikCheckBox<bool>>(2);
            builder.AddAttribute(3, "Class", "mr-2");
            builder.AddAttribute(4, "Value", item.Update);
            // Two-way binding: the callback writes the checkbox state straight into the captured
            // item, so the saved model reflects manual ticks and unticks.
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { item.Update = value; }));
            // Telerik inputs expect a ValueExpression alongside Value and ValueChanged; this
            // lambda points at the same Update flag.
            builder.AddAttribute(6, "ValueExpression", (Expression<Func<bool>>)(() => item.Update));
            builder.CloseComponent();

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "d-flex flex-column");

            builder.OpenElement(9, "span");
            if (entono)
            {
                builder.AddAttribute(10, "class", "font-weight-bold");
            }
            builder.AddContent(11, titlos);
            builder.CloseElement();

            builder.OpenElement(12, "span");
            builder.AddContent(13, "Υπάρχον: ");
            // Key is rendered as the existing value and Value as the new one, in the same
            // Key/Value roles ShouldUpdate compares.
            builder.AddContent(14, item.Value.Key);
            builder.CloseElement();

            builder.OpenElement(15, "span");
            builder.AddContent(16, "Νέο: ");
            builder.AddContent(17, item.Value.Value);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.CloseRegion();
        }
    }
}
