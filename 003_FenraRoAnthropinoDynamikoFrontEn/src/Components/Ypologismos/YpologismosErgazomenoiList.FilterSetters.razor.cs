/*
 * Holds the filter setters, selection state and Excel button for a grid of employee calculation
 * rows built on BaseList. The plain setters only store a value in a filter field. The date-range
 * setters store one end of a range and then send it on, either as a paired range through
 * SetDateRangeFilter or as a single PropertyFilter whose date is formatted as dd/MM/yyyy.
 * ExcelButton builds a grid command button by hand, and clicking it runs the Excel export.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;
        
public partial class YpologismosErgazomenoiList : BaseList<YpologismosProsopikouErgazomenosListDto>
{
   /// <summary>
   /// Starts as true and is changed only through SetIsSettingUpOrganogrammaFilters.
   /// </summary>
   public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
   public OrganogrammaFiltersDto OrganogrammaListFilters { get; set; } = new OrganogrammaFiltersDto();
   /// <summary>
   /// Starts as an empty list so callers can enumerate it before any selection is made.
   /// OnSelectedErgazomenoiChanged replaces the whole sequence.
   /// </summary>
   public IEnumerable<YpologismosProsopikouErgazomenosListDto> SelectedErgazomenoi { get; set; } = new List<YpologismosProsopikouErgazomenosListDto>();

   private void SetIsSettingUpOrganogrammaFilters(bool v)
   {
      IsSettingUpOrganogrammaFilters = v;
   }

   /// <summary>
   /// This setter and the other assign-only setters call no OnFilterChanged or SetDateRangeFilter,
   /// so they do not push a filter change from within the method.
   /// </summary>
   private void SetEidosSymvasisIdsFilter(List<int> v)
   {
      EidosSymvasisIdsFilter = v;
   }

   private void SetDiaforalimakiaVathmoiFilter(int? v)
   {
      DiaforalimakiaVathmoiFilter = v;
   }

   private void SetApofaseisKlimakiaVathmoiFilter(int? v)
   {
      ApofaseisKlimakiaVathmoiFilter = v;
   }

   private void SetMeSfalmaFilter(bool? v)
   {
      MeSfalmaFilter = v;
   }
   
   /// <summary>
   /// The start and end setters both send the current pair of bounds under one key. Changing one
   /// end therefore resends the other unchanged: setting only the start while the end is null sends
   /// (start, null).
   /// </summary>
   public async Task SetRangeFilterImerominiaLipsiKlimakiouStart(DateTime? ImerominiaLipsiKlimakiouStart)
   {
      ApoEktimomeniImerominiaLipsisKlimakiou = ImerominiaLipsiKlimakiouStart;
      await SetDateRangeFilter("ImerominiaLipsiKlimakiou", ApoEktimomeniImerominiaLipsisKlimakiou, EosEktimomeniImerominiaLipsisKlimakiou);
   }

   public async Task SetRangeFilterImerominiaLipsiKlimakiouEnd(DateTime? ImerominiaLipsiKlimakiouEnd)
   {
      EosEktimomeniImerominiaLipsisKlimakiou = ImerominiaLipsiKlimakiouEnd;
      await SetDateRangeFilter("ImerominiaLipsiKlimakiou", ApoEktimomeniImerominiaLipsisKlimakiou, EosEktimomeniImerominiaLipsisKlimakiou);
   }

   /// <summary>
   /// Same paired pattern as above, under the "ImerominiaLipsiProtinomenouVathmou" key.
   /// </summary>
   public async Task SetRangeFilterImerominiaLipsiProtinomenouVathmouStart(DateTime? v)
   {
      ApoImerominiaLipsisProtinomenouVathmou = v;
      await SetDateRangeFilter("ImerominiaLipsiProtinomenouVathmou", ApoImerominiaLipsisProtinomenouVathmou, EosImerominiaLipsisProtinomenouVathmou);
   }

   public async Task SetRangeFilterImerominiaLipsiProtinomenouVathmouEnd(DateTime? v)
   {
      EosImerominiaLipsisProtinomenouVathmou = v;
      await SetDateRangeFilter("ImerominiaLipsiProtinomenouVathmou", ApoImerominiaLipsisProtinomenouVathmou, EosImerominiaLipsisProtinomenouVathmou);
   }

   /// <summary>
   /// Each bound goes out as its own PropertyFilter with its own key, not as a pair. A null date
   /// yields a null value through ?. and skips formatting. Day 5 of month 3 becomes "05/03/"
   /// followed by the four-digit year.
   /// </summary>
   public async Task SetRangeFilterPragmatikiImerominiaLipsiKlimakiouStart(DateTime? v)
   {
      ApoPragmatikiImerominiaLipsisKlimakiou = v;
      await OnFilterChanged(new PropertyFilter("ApoPragmatikiImerominiaLipsiKlimakiou", ApoPragmatikiImerominiaLipsisKlimakiou?.ToString("dd/MM/yyyy")));
   }

   public async Task SetRangeFilterPragmatikiImerominiaLipsiKlimakiouEnd(DateTime? v)
   {
      EosPragmatikiImerominiaLipsisKlimakiou = v;
      await OnFilterChanged(new PropertyFilter("EosPragmatikiImerominiaLipsiKlimakiou", EosPragmatikiImerominiaLipsisKlimakiou?.ToString("dd/MM/yyyy")));
   }

   public async Task SetRangeFilterPragmatikiImerominiaLipsiVathmouStart(DateTime? v)
   {
      ApoPragmatikiImerominiaLipsisVathmou = v;
      await OnFilterChanged(new PropertyFilter("ApoPragmatikiImerominiaLipsiVathmou", ApoPragmatikiImerominiaLipsisVathmou?.ToString("dd/MM/yyyy")));
   }

   public async Task SetRangeFilterPragmatikiImerominiaLipsiVathmouEnd(DateTime? v)
   {
      EosPragmatikiImerominiaLipsisVathmou = v;
      await OnFilterChanged(new PropertyFilter("EosPragmatikiImerominiaLipsiVathmou", EosPragmatikiImerominiaLipsisVathmou?.ToString("dd/MM/yyyy")));
   }

   /// <summary>
   /// These keys carry a "Range" prefix that the group above lacks. The strings are passed as
   /// written, so the prefix is part of each key.
   /// </summary>
   public async Task SetRangeFilterImerominiaAnagnorisisProypiresiasStart(DateTime? v)
   {
      ApoImerominiaAnagnorisisProypiresias = v;
      await OnFilterChanged(new PropertyFilter("RangeApoImerominiaAnagnorisisProypiresias", ApoImerominiaAnagnorisisProypiresias?.ToString("dd/MM/yyyy")));
   }

   public async Task SetRangeFilterImerominiaAnagnorisisProypiresiasEnd(DateTime? v)
   {
      EosImerominiaAnagnorisisProypiresias = v;
      await OnFilterChanged(new PropertyFilter("RangeEosImerominiaAnagnorisisProypiresias", EosImerominiaAnagnorisisProypiresias?.ToString("dd/MM/yyyy")));
   }

   public async Task SetRangeFilterImerominiaApoktisisTitlouSpoudonStart(DateTime? v)
   {
      ApoImerominiaApoktisisTitlouSpoudon = v;
      await OnFilterChanged(new PropertyFilter("RangeApoImerominiaApoktisisTitlouSpoudon", ApoImerominiaApoktisisTitlouSpoudon?.ToString("dd/MM/yyyy")));
   }

   public async Task SetRangeFilterImerominiaApoktisisTitlouSpoudonEnd(DateTime? v)
   {
      EosImerominiaApoktisisTitlouSpoudon = v;
      await OnFilterChanged(new PropertyFilter("RangeEosImerominiaApoktisisTitlouSpoudon", EosImerominiaApoktisisTitlouSpoudon?.ToString("dd/MM/yyyy")));
   }

   /// <summary>
   /// Public, unlike the private assign-only setters, but it likewise stores the value without
   /// sending a filter change.
   /// </summary>
   public void SetLogosApoktisisKlimakiouFilter(int? logosApoktisisKlimakiouFilter)
   {
      LogosApoktisisKlimakiouFilter = logosApoktisisKlimakiouFilter;
   }

   public void SetLogosApoktisisVathmouFilter(int? logosApoktisisVathmouFilter)
   {
      LogosApoktisisVathmouFilter  = logosApoktisisVathmouFilter;
   }

   private void SetSelectedPageSize(int v)
   {
      SelectedPageSize = v;
   }

   private void OnSelectedErgazomenoiChanged(IEnumerable<YpologismosProsopikouErgazomenosListDto> selectedErgazomenoi)
   {
      SelectedErgazomenoi = selectedErgazomenoi;
   }

   /// <summary>
   /// Builds the button through RenderTreeBuilder instead of markup. The literal sequence numbers
   /// 312–316 are fixed positions that Blazor uses when diffing renders, so they should stay
   /// constant.
   /// </summary>
   private RenderFragment ExcelButton() => builder =>
   {
      builder.OpenComponent<GridCommandButton>(312);
      builder.AddAttribute(313, "Icon", FontIcon.FileExcel);
      // The factory is given this as the receiver, so after the export handler completes, Blazor
      // re-renders this component.
      builder.AddAttribute(314, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, async () => await OnExcelExportClicked()));
      // ChildContent is itself a fragment that writes the button's label as raw markup.
      builder.AddAttribute(315, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(316, "Εξαγωγή σε Excel")));
      builder.CloseComponent();
   };
}
