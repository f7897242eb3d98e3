/*
 * Edits one EidosArgiasDto record, or creates a new one, through a form built by hand with
 * RenderTreeBuilder. On start it loads the record named by the route id, or keeps a blank DTO when
 * there is no id. Wrapper properties turn the DTO's nullable fields into plain ints that the
 * Telerik inputs bind to. The KinitiEorti switch picks which date inputs are shown: day and month,
 * or ImeresApoPascha. On save, the fields of the inactive mode are nulled, then Create or Update
 * is called, and the cached pair list in PairsHttpService is cleared.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// With an int segment the route edits that record. On the Create route EidosArgiasId stays
    /// null, and both OnInitializedAsync and OnSaveClicked read that null as create mode.
    /// </summary>
    [Authorize]
    [Route("/Diaxeirisi/EidosArgias/{EidosArgiasId:int}/")]
    [Route("/Diaxeirisi/EidosArgias/Create")]
    [Layout(typeof(LayoutChooser))]
    public class EidosArgiasDetail : ComponentBase
    {
        /// <summary>
        /// Null on the Create route. Otherwise it comes from the int route segment.
        /// </summary>
        [Parameter] public int? EidosArgiasId { get; set; }

        [Inject] public EidosArgiasHttpService EidosArgiasHttpService { get; set; }

        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }

        [Inject] private NavigationManager _navigationManager { get; set; }

        /// <summary>
        /// Filled once in OnInitializedAsync from the TyposArgias enum descriptions. It feeds the
        /// type combo box.
        /// </summary>
        public List<Pair<int, string>> TypoiArgias { get; set; }
        /// <summary>
        /// Date mode flag. True keeps ImeresApoPascha, false keeps Imera and Minas. It is set on
        /// load from whether ImeresApoPascha is stored, flipped by the switch, and decides both
        /// which inputs render and which fields OnSaveClicked nulls.
        /// </summary>
        public bool KinitiEorti { get; set; }

        /// <summary>
        /// Exposes the enum as an int so the combo box, whose value type is int and keyed by the
        /// pair Key, can bind to it. The setter casts the int back to the enum.
        /// </summary>
        public int TyposArgias
        {
            get => (int)Model.TyposArgias;
            set => Model.TyposArgias = (TyposArgias)value;
        }
        
        /// <summary>
        /// A null day reads as 0. The setter narrows to byte, and the box that writes here is
        /// limited to 1..31.
        /// </summary>
        public int Imera
        {
            get => Model.Imera ?? 0;
            set => Model.Imera = (byte)value;
        }
        
        /// <summary>
        /// A null month reads as -1, unlike the 0 default of Imera. The setter narrows to byte.
        /// </summary>
        public int Minas
        {
            get => Model.Minas ?? -1;
            set => Model.Minas = (byte)value;
        }
        
        
        /// <summary>
        /// A null offset reads as 0. The setter narrows to short, and the input box limits it to
        /// -100..200.
        /// </summary>
        public int ImeresApoPascha
        {
            get => Model.ImeresApoPascha ?? 0;
            set => Model.ImeresApoPascha = (short)value;
        }
        

        /// <summary>
        /// Starts as an empty DTO so the form has an object to bind on the Create route and on the
        /// first render before loading ends.
        /// </summary>
        public EidosArgiasDto Model { get; set; } = new();  

        protected override async Task OnInitializedAsync()
        {
            // Set before the await, so the first render already has the combo data.
            TypoiArgias = EnumHelper.GetDescriptionsList<TyposArgias>();
            if (EidosArgiasId is not null)
            {
                // If GetById returns null, the blank Model is kept and the form still renders.
                Model = await EidosArgiasHttpService.GetById(EidosArgiasId.Value) ?? Model;
                // The mode comes from the stored data: a non-null ImeresApoPascha means
                // KinitiEorti starts on.
                KinitiEorti = Model?.ImeresApoPascha is not null;
            }
        }


        public async Task OnSaveClicked()
        {
            // Only the active mode's fields survive. For example, day 15 and month 8 left over
            // from before switching KinitiEorti on are sent as null.
            if (KinitiEorti)
            {
                // The chained assignment nulls both Imera and Minas.
                Model.Minas = Model.Imera = null;
            }
            else
            {
                Model.ImeresApoPascha = null;
            }

            if (EidosArgiasId is null)
            {
                EidosArgiasDto result = await EidosArgiasHttpService.Create(Model);
                // A null result leaves Model unchanged and skips navigation. The cache is still
                // cleared below.
                if (result is not null)
                {
                    Model = result;
                    // Moves to the edit route with the new Id, so that the id parameter is set and
                    // later saves take the Update branch.
                    _navigationManager.NavigateTo($"/Diaxeirisi/EidosArgias/{Model.Id}");
                }
            }
            else
            {
                EidosArgiasDto result = await EidosArgiasHttpService.Update(Model);
                if (result is not null)
                {
                    // Replaces Model with the copy returned by the server.
                    Model = result;
                }
            }

            // Runs after either branch, whether or not the call returned a result.
            PairsHttpService.ClearCachedEidiArgias();
        }

        /// <summary>
        /// Sequence numbers are fixed per source position, as the renderer's diffing needs. The two
        /// branches of the KinitiEorti test use separate ranges, 49–71 and 72–84, so switching
        /// modes swaps whole subtrees.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card-title mr-auto my-auto");
            builder.OpenElement(6, "h4");
            builder.AddAttribute(7, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(8, "<i class=\"fas fa-dove mr-1\"></i>Επεξεργασία Είδους Αργίας : ");
            // Empty on the Create route until a description is typed.
            builder.AddContent(9, Model.Perigrafi);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "card-body");
            builder.OpenElement(12, "div");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "form-group d-flex flex-row mx-1");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "flex-fill");
            builder.AddMarkupContent(17, "<label>Περιγραφή*</label>");
            builder.OpenElement(18, "input");
            builder.AddAttribute(19, "type", "text");
            builder.AddAttribute(20, "class", "form-control");
            builder.AddAttribute(21, "required");
            // Manual two-way binding: the formatted value goes out, onchange writes back through
            // the binder, and SetUpdatesAttributeName marks value as the attribute the element
            // itself updates.
            builder.AddAttribute(22, "value", BindConverter.FormatValue(Model.Perigrafi));
            builder.AddAttribute(23, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Perigrafi = value, Model.Perigrafi));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "form-group d-flex flex-row mx-1");

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "flex-fill");
            builder.AddMarkupContent(28, "<label>Τύπος</label>");
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "flex-fill");
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(31);
            builder.AddAttribute(32, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(33, "Filterable", true);
            builder.AddAttribute(34, "Data", TypoiArgias);
            builder.AddAttribute(35, "ValueField", "Key");
            builder.AddAttribute(36, "TextField", "Value");
            builder.AddAttribute(37, "Placeholder", "Επιλογή...");
            // Value, ValueChanged and ValueExpression together are the form @bind-Value expands
            // to. Both read and write go through the TyposArgias int wrapper.
            builder.AddAttribute(38, "Value", TyposArgias);
            builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<int>(this, value => TyposArgias = value));
            builder.AddAttribute(40, "ValueExpression", (Expression<Func<int>>)(() => TyposArgias));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "ml-2 d-flex flex-column flex-fill form-group");
            builder.AddMarkupContent(43, "<label>Κινητή Εορτή</label>");
            builder.OpenComponent<TelerikSwitch<bool>>(44);
            builder.AddAttribute(45, "Class", "mt-1");
            builder.AddAttribute(46, "Value", KinitiEorti);
            // Setting KinitiEorti triggers a re-render that swaps the date inputs. The hidden
            // mode's DTO fields keep their values until save.
            builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => KinitiEorti = value));
            builder.AddAttribute(48, "ValueExpression", (Expression<Func<bool>>)(() => KinitiEorti));
            builder.CloseComponent();
            builder.CloseElement();

            if (!KinitiEorti)
            {
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "ml-2 flex-fill form-group d-flex flex-column");
                builder.AddMarkupContent(51, "<label>Ημέρα</label>");
                builder.OpenComponent<TelerikNumericTextBox<int>>(52);
                // Limits the day to 1..31 without checking it against the chosen month.
                builder.AddAttribute(53, "Min", 1);
                builder.AddAttribute(54, "Max", 31);
                builder.AddAttribute(55, "Step", 1);
                builder.AddAttribute(56, "Value", Imera);
                builder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Imera = value));
                builder.AddAttribute(58, "ValueExpression", (Expression<Func<int>>)(() => Imera));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(59, "div");
                builder.AddAttribute(60, "class", "ml-2  d-flex flex-column flex-fill form-group");
                builder.AddMarkupContent(61, "<label>Μήνας</label>");
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(62);
                builder.AddAttribute(63, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(64, "Filterable", true);
                // Month choices come from UIUtils.MonthPairs, and the selected Key is written
                // through the Minas wrapper.
                builder.AddAttribute(65, "Data", UIUtils.MonthPairs);
                builder.AddAttribute(66, "ValueField", "Key");
                builder.AddAttribute(67, "TextField", "Value");
                builder.AddAttribute(68, "Placeholder", "Επιλογή...");
                builder.AddAttribute(69, "Value", Minas);
                builder.AddAttribute(70, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Minas = value));
                builder.AddAttribute(71, "ValueExpression", (Expression<Func<int>>)(() => Minas));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(72, "div");
                builder.AddAttribute(73, "class", "ml-2 flex-fill");
                builder.AddMarkupContent(74, "<label>Ημέρες από το Πάσχα</label>");
                builder.OpenElement(75, "div");
                builder.AddAttribute(76, "class", "flex-fill");
                builder.OpenComponent<TelerikNumericTextBox<int>>(77);
                builder.AddAttribute(78, "Class", "form-control");
                // Bounds the offset to -100..200, which is well within short range.
                builder.AddAttribute(79, "Min", -100);
                builder.AddAttribute(80, "Max", 200);
                builder.AddAttribute(81, "Step", 1);
                builder.AddAttribute(82, "Value", ImeresApoPascha);
                builder.AddAttribute(83, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ImeresApoPascha = value));
                builder.AddAttribute(84, "ValueExpression", (Expression<Func<int>>)(() => ImeresApoPascha));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center");
            builder.OpenElement(87, "button");
            builder.AddAttribute(88, "class", "btn btn-primary m-0 mr-1 px-3");
            builder.AddAttribute(89, "type", "button");
            // Passing the async OnSaveClicked lets the component re-render once the save task
            // completes.
            builder.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(91, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();
            // Returns to the list route without saving. Unsaved edits are dropped.
            builder.OpenComponent<NavLink>(92);
            builder.AddAttribute(93, "class", "btn btn-warning mr-1 mb-0");
            builder.AddAttribute(94, "href", "/diaxeirisi/EidosArgias");
            builder.AddAttribute(95, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.AddMarkupContent(96, "<i class=\"fas fa-arrow-circle-left\"></i> ΕΠΙΣΤΡΟΦΗ");
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
