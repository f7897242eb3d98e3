/*
 * Renders a form for creating a TitlosSpoudonDto and posts it through TitlosSpoudonHttpService.
 * During initialization it makes sure a Model exists, seeding a new one with the
 * EkpaideftikoIdrymaId parameter. It then fills three option lists: two from CacheListsService and
 * one from EnumHelper. BuildRenderTree binds three Telerik combo boxes and a text input directly
 * to Model's properties. The save button sends Model to Create, replaces Model with the returned
 * DTO and passes that DTO to OnCreateCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Extensions;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.Dms.Core;
using Microsoft.Extensions.DependencyInjection;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// LayoutChooser takes effect only when this component is rendered as a routed page; when it is
    /// nested inside a parent component, the attribute is ignored.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class TitlosSpoudonDetail : ComponentBase
    {
        /// <summary>
        /// Read only when no Model is supplied, to seed the new DTO; a supplied Model keeps its own
        /// institution id.
        /// </summary>
        [Parameter]
        public int? EkpaideftikoIdrymaId { get; set; }
        [Parameter]
        public TitlosSpoudonDto Model { get; set; } = default!;
        /// <summary>
        /// Receives the DTO returned by Create, not the instance the user edited.
        /// </summary>
        [Parameter]
        public EventCallback<TitlosSpoudonDto> OnCreateCompleted { get; set; }
        [Inject]
        public CacheListsService CacheListsService { get; set; } = default!;
        [Inject]
        private TitlosSpoudonHttpService TitlosSpoudonHttpService { get; set; } = default!;        
        /// <summary>
        /// These lists stay null until the awaits in OnInitializedAsync complete. Blazor renders
        /// once when initialization first awaits, so the combo boxes can briefly receive null Data.
        /// </summary>
        public List<EidosTitlouSpoudonDto> EidiTitlonSpoudonList { get; set; } = default!;
        public List<EkpaideftikoIdrymaDto> EkpaideftikaIdrymataList { get; set; } = default!;
        /// <summary>
        /// Each pair's Key is what the third combo box writes into
        /// EidikosTyposTitlouGiaYpologismoInt, and its Value is the text shown.
        /// </summary>
        public List<Pair<int, string>> EidikoiTypoiTitlonGiaYpologismoPairs { get; set; } = default!;

        protected override async Task OnInitializedAsync()
        {
            // This must run before the first await, because the render Blazor performs at that
            // await dereferences Model in BuildRenderTree.
            if (Model == null)
            {
                Model = new TitlosSpoudonDto
                {
                    EkpaideftikoIdrymaId = EkpaideftikoIdrymaId

                };
            }

            //Telerik combo box items from cache
            EkpaideftikaIdrymataList = await CacheListsService.GetAllEkpaideftikaIdrymataCached();
            EidiTitlonSpoudonList = await CacheListsService.GetAllEidiTitlonSpoudonCached(false);
            EidikoiTypoiTitlonGiaYpologismoPairs = EnumHelper.GetDescriptionsList<EidikosTyposTitlouGiaYpologismo>();
        }

        /// <summary>
        /// If Create throws, Model keeps the edited values and OnCreateCompleted is not raised.
        /// </summary>
        private async Task OnSaveClicked()
        {
            // Replacing Model means the next render shows the server's version of the record.
            Model = await TitlosSpoudonHttpService.Create(Model);
            await OnCreateCompleted.InvokeAsync(Model);
        }

        /// <summary>
        /// The render tree is built by hand. Sequence numbers are fixed per source position so the
        /// diff can match frames across renders, and every OpenElement and OpenComponent must be
        /// paired with a Close call in order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card my-0");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-body");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row form-group");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-4");
            builder.AddMarkupContent(8, "<label>Εκπαιδευτικό Ίδρυμα</label>\r\n                    ");
            // The value type is int?, so the clear button can set EkpaideftikoIdrymaId back to
            // null.
            builder.OpenComponent<TelerikComboBox<EkpaideftikoIdrymaDto, int?>>(9);
            builder.AddAttribute(10, "Class", "w-100");
            builder.AddAttribute(11, "Data", EkpaideftikaIdrymataList);
            builder.AddAttribute(12, "TextField", "Perigrafi");
            builder.AddAttribute(13, "ValueField", "Id");
            builder.AddAttribute(14, "Placeholder", "Επιλογή...");
            builder.AddAttribute(15, "ClearButton", true);
            builder.AddAttribute(16, "Filterable", true);
            builder.AddAttribute(17, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(18, "Value", Model.EkpaideftikoIdrymaId);
            // ValueChanged writes the selection straight into Model, and ValueExpression
            // identifies the bound property to the component.
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.EkpaideftikoIdrymaId = value));
            builder.AddAttribute(20, "ValueExpression", (Expression<Func<int?>>)(() => Model.EkpaideftikoIdrymaId));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n                ");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-4");
            builder.AddMarkupContent(24, "<label>Είδος Τίτλου Σπουδών</label>\r\n                    ");
            // The value type here is non-nullable int, so clearing the selection cannot produce
            // null, unlike the other two boxes.
            builder.OpenComponent<TelerikComboBox<EidosTitlouSpoudonDto, int>>(25);
            builder.AddAttribute(26, "Class", "w-100");
            builder.AddAttribute(27, "Filterable", true);
            builder.AddAttribute(28, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(29, "Data", EidiTitlonSpoudonList);
            builder.AddAttribute(30, "ValueField", "Id");
            builder.AddAttribute(31, "TextField", "Perigrafi");
            builder.AddAttribute(32, "Placeholder", "Επιλογή...");
            builder.AddAttribute(33, "ClearButton", true);
            builder.AddAttribute(34, "Value", Model.EidosTitlouSpoudonId);
            builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => Model.EidosTitlouSpoudonId = value));
            builder.AddAttribute(36, "ValueExpression", (Expression<Func<int>>)(() => Model.EidosTitlouSpoudonId));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n                ");

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "col-4");
            builder.AddMarkupContent(40, "<label>Είδικός Τύπος</label>\r\n                    ");
            // The item type is Pair, so ValueField and TextField name its Key and Value properties
            // rather than Id and Perigrafi.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(41);
            builder.AddAttribute(42, "Class", "w-100");
            builder.AddAttribute(43, "Filterable", true);
            builder.AddAttribute(44, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(45, "Data", EidikoiTypoiTitlonGiaYpologismoPairs);
            builder.AddAttribute(46, "ValueField", "Key");
            builder.AddAttribute(47, "TextField", "Value");
            builder.AddAttribute(48, "Placeholder", "Επιλογή...");
            builder.AddAttribute(49, "ClearButton", true);
            builder.AddAttribute(50, "Value", Model.EidikosTyposTitlouGiaYpologismoInt);
            builder.AddAttribute(51, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.EidikosTyposTitlouGiaYpologismoInt = value));
            builder.AddAttribute(52, "ValueExpression", (Expression<Func<int?>>)(() => Model.EidikosTyposTitlouGiaYpologismoInt));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n                ");

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "col-12");
            builder.AddMarkupContent(56, "<label>Περιγραφή</label>\r\n                    ");
            builder.OpenElement(57, "input");
            builder.AddAttribute(58, "type", "text");
            builder.AddAttribute(59, "class", "form-control");
            builder.AddAttribute(60, "value", BindConverter.FormatValue(Model.Perigrafi));
            // The binder converts the input's string on each change event and assigns it to
            // Perigrafi. SetUpdatesAttributeName marks "value" as changed by the browser, so the
            // renderer resets it correctly.
            builder.AddAttribute(61, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            // These two calls close the row and card-body divs; the outer card div stays open so
            // the footer sits inside the card.
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(62, "\r\n        ");

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "card-footer d-flex justify-content-center");
            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "btn btn-primary mb-0");
            builder.AddAttribute(67, "type", "button");
            // A callback created with this as receiver re-renders this component after
            // OnSaveClicked's task completes.
            builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(69, "<i class=\"fas fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ\r\n            ");
            builder.CloseElement();
            builder.CloseElement();
            // Closes the outer card div opened at the start of the method.
            builder.CloseElement();
        }
    }
}
