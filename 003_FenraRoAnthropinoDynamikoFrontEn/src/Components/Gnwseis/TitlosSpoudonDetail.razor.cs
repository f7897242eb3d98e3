/*
 * Blazor component, built in code rather than markup, that shows a card form for editing a
 * study-title DTO. It has three Telerik combo boxes and a description text box, each bound two-way
 * to a property of Model, plus a footer button. OnInitializedAsync makes sure Model exists and
 * then loads the combo-box sources from CacheListsService and from an enum. BuildRenderTree reads
 * Model and those three lists every time it renders. Model is set before the first await, so it
 * already exists when Blazor renders while initialization is still pending.
 */
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

using AP = FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using AD = FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;

[Layout(typeof(LayoutChooser))] 
public class TitlosSpoudonDetail : ComponentBase
{
   [Parameter]
   public int? EkpaideftikoIdrymaId { get; set; } 
   
   [Parameter]
   public AP.TitlosSpoudonDto? Model { get; set; }


   [Inject] public CacheListsService CacheListsService { get; set; }

   public List<AP.EidosTitlouSpoudonDto> EidiTitlonSpoudonList { get; set; }
   public List<AP.EkpaideftikoIdrymaDto> EkpaideftikaIdrymataList { get; set; }
   public List<Pair<int,string>> EidikoiTypoiTitlonGiaYpologismoPairs { get; set; }

   protected override async Task OnInitializedAsync()
   {
      // A new DTO is created only when the caller passes no Model. In that case it is seeded with
      // the EkpaideftikoIdrymaId parameter. An existing Model is kept as it is, and the parameter
      // is then ignored.
      if (Model == null)
      {
         Model = new AP.TitlosSpoudonDto()
         {
            EkpaideftikoIdrymaId = EkpaideftikoIdrymaId
         };
      }

      EkpaideftikaIdrymataList = await CacheListsService.GetAllEkpaideftikaIdrymataCached();

      // With includeInactive set to false, inactive kinds are left out of this list.
      EidiTitlonSpoudonList = await CacheListsService.GetAllEidiTitlonSpoudonCached(includeInactive: false);

      EidikoiTypoiTitlonGiaYpologismoPairs = EnumHelper
                                                    .GetDescriptionsList<AD.EidikosTyposTitlouGiaYpologismo>();

      
   }

   private async Task OnSaveClicked()
   {
      await Task.CompletedTask;
   }

   protected override void BuildRenderTree(RenderTreeBuilder builder)
   {
      builder.OpenElement(0, "div");
      builder.AddAttribute(1, "class", "card my-0");

      builder.OpenElement(2, "div");
      builder.AddAttribute(3, "class", "card-body");

      builder.OpenElement(4, "div");
      builder.AddAttribute(5, "class", "row form-group");

      // Each helper call reuses sequence numbers 0 to 14. Giving each call its own region keeps
      // those numbers from clashing with this method's numbers, so the renderer can diff the
      // columns correctly.
      builder.OpenRegion(6);
      AddComboBoxColumn<AP.EkpaideftikoIdrymaDto, int?>(builder, "Εκπαιδευτικό Ίδρυμα",
         EkpaideftikaIdrymataList, "Id", "Perigrafi",
         Model.EkpaideftikoIdrymaId,
         value => Model.EkpaideftikoIdrymaId = value,
         () => Model.EkpaideftikoIdrymaId);
      builder.CloseRegion();

      builder.OpenRegion(7);
      AddComboBoxColumn<AP.EidosTitlouSpoudonDto, int>(builder, "Είδος Τίτλου Σπουδών",
         EidiTitlonSpoudonList, "Id", "Perigrafi",
         Model.EidosTitlouSpoudonId,
         value => Model.EidosTitlouSpoudonId = value,
         () => Model.EidosTitlouSpoudonId);
      builder.CloseRegion();

      builder.OpenRegion(8);
      AddComboBoxColumn<Pair<int, string>, int?>(builder, "Είδικός Τύπος",
         EidikoiTypoiTitlonGiaYpologismoPairs, "Key", "Value",
         Model.EidikosTyposTitlouGiaYpologismoInt,
         value => Model.EidikosTyposTitlouGiaYpologismoInt = value,
         () => Model.EidikosTyposTitlouGiaYpologismoInt);
      builder.CloseRegion();

      builder.OpenElement(9, "div");
      builder.AddAttribute(10, "class", "col-12");
      builder.AddMarkupContent(11, "<label>Περιγραφή</label>");
      builder.OpenElement(12, "input");
      builder.AddAttribute(13, "type", "text");
      builder.AddAttribute(14, "class", "form-control");
      builder.AddAttribute(15, "value", BindConverter.FormatValue(Model.Perigrafi));
      // The binder writes the input's string back into Model.Perigrafi on change. The current
      // value is passed so the binder can compare against it.
      builder.AddAttribute(16, "onchange",
         EventCallback.Factory.CreateBinder<string>(this, value => Model.Perigrafi = value, Model.Perigrafi));
      // Marks "value" as updated by the onchange event, so the renderer keeps its copy in step
      // with what the browser already shows.
      builder.SetUpdatesAttributeName("value");
      builder.CloseElement();
      builder.CloseElement();

      builder.CloseElement();
      builder.CloseElement();

      builder.OpenElement(17, "div");
      builder.AddAttribute(18, "class", "card-footer d-flex justify-content-center");
      builder.OpenComponent<EgButton>(19);
      // The callback is created with this as receiver, so the component re-renders after the click
      // is handled.
      builder.AddAttribute(20, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
      builder.CloseComponent();
      builder.CloseElement();

      builder.CloseElement();
   }

   /// <summary>
   /// Renders one col-4 column holding a label and a combo box. valueChanged and valueExpression
   /// must both refer to the same property that value was read from. Together, Value, ValueChanged
   /// and ValueExpression give the combo box two-way binding and a field identity for forms.
   /// </summary>
   private void AddComboBoxColumn<TItem, TValue>(RenderTreeBuilder builder, string label, List<TItem> data,
      string valueField, string textField, TValue value, Action<TValue> valueChanged,
      Expression<Func<TValue>> valueExpression)
   {
      builder.OpenElement(0, "div");
      builder.AddAttribute(1, "class", "col-4");
      builder.AddMarkupContent(2, $"<label>{label}</label>");
      builder.OpenComponent<TelerikComboBox<TItem, TValue>>(3);
      builder.AddAttribute(4, "Class", "w-100");
      builder.AddAttribute(5, "Data", data);
      builder.AddAttribute(6, "ValueField", valueField);
      builder.AddAttribute(7, "TextField", textField);
      builder.AddAttribute(8, "Placeholder", "Επιλογή...");
      builder.AddAttribute(9, "Filterable", true);
      // Typed text filters the items by a Contains match on the TextField column.
      builder.AddAttribute(10, "FilterOperator", StringFilterOperator.Contains);
      builder.AddAttribute(11, "ClearButton", true);
      builder.AddAttribute(12, "Value", value);
      builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<TValue>(this, valueChanged));
      builder.AddAttribute(14, "ValueExpression", valueExpression);
      builder.CloseComponent();
      builder.CloseElement();
   }

}
