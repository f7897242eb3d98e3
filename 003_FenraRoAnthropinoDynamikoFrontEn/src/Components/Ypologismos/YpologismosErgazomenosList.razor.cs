/*
 * Builds a paged, filtered list of employee rows for one calculation, plus menus of PDF and Excel
 * report links. On initialization it fixes the page size and adds filters that tie the list to the
 * current calculation and employee. It then adds filters that depend on the calculation's reason
 * and loads lookup pairs for the filter dropdowns. The report menus are rebuilt on every read, so
 * link visibility follows Model.LogosYpologismou. LoadSubset sends the accumulated SubsetRequest
 * to YpologismosHttpService to fetch rows.
 */
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos
{
    public partial class YpologismosErgazomenoiList : BaseList<YpologismosProsopikouErgazomenosListDto>
    {
        /// <summary>
        /// Returns a new list of eleven report entries on every read. Only four of them set
        /// IsVisible from the calculation reason. Klimakia makes one of those four visible,
        /// Proakteoi two and Arxaiotita one, and the other seven keep whatever visibility
        /// ReportMenuItem gives by default.
        /// </summary>
        private List<ReportMenuItem> YpologismosReports
        {
            // Reads Model.LogosYpologismou without a null check, so Model must be set whenever
            // this menu is built.
            get
            {

                List<ReportMenuItem> ypologismosReports = new List<ReportMenuItem>();

                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτύπωση Υπολογισμού Εργαζομένων",
                    Page = "/ProsopikoViewReports/YpologismosErgazomenonMass",
                });

                // Shown only when the calculation reason is Arxaiotita; its Excel counterpart in
                // YpologismosExcelExports uses the same condition.
                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτύπωση Πίνακα Αρχαιότητας",
                    Page = "/ProsopikoViewReports/PinakasArchaiotitasErgazomenonYpologismou",
                    IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Arxaiotita
                });

                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτυπωση Απόφασης Χορήγησης MK",
                    Page = "/ProsopikoViewReports/ApofasiMKAtomikiReport",
                    IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Klimakia
                });

                // This entry and the next share the Proakteoi condition, so they appear or hide
                // together.
                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτυπωση Προαγωγών Υπαλλήλων (προ Απόφασης)",
                    Page = "/ProsopikoViewReports/ProagogesVathmouProApofasisReport",
                    IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Proakteoi
                });

                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτυπωση Χορήγησης Βαθμών Υπαλλήλων (Προαγωγές)",
                    Page = "/ProsopikoViewReports/ProagogesVathmouReport",
                    IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Proakteoi
                });

                // The remaining entries set no IsVisible, so no calculation reason changes them.
                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Διαπιστωτική Εκτυπωση MK",
                    Page = "/ProsopikoViewReports/DiapistotikiMKAtomikiReport"
                });

                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Διαπιστωτική Εκτυπωση Βαθμού",
                    Page = "/ProsopikoViewReports/DiapistotikiVathmouAtomikiReport"
                });

                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Μαζική Διαπιστωτική Εκτυπωση MK",
                    Page = "/ProsopikoViewReports/DiapistotikiMKMazikiReport"
                });


                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Μαζική Διαπιστωτική Εκτυπωση Βαθμού",
                    Page = "/ProsopikoViewReports/DiapistotikiVathmouMazikiReport"
                });


                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Μαζική Εκτυπωση Απόφασης Χορήγησης MK",
                    Page = "/ProsopikoViewReports/ApofasiMKMazikiReport"
                });


                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Μαζική Εκτυπωση Απόφασης Χορήγησης Βαθμού",
                    Page = "/ProsopikoViewReports/ApofasiVathmouMazikiReport"
                });


                return ypologismosReports;
            }
        }

        /// <summary>
        /// Holds the Excel counterparts of three conditional PDF entries, each with the same
        /// IsVisible condition. Arxaiotita shows one entry, Proakteoi shows two, and Klimakia or
        /// any other reason shows none. Every entry sets PostInNewTab to false.
        /// </summary>
        private List<ReportMenuItem> YpologismosExcelExports
        {
            get
            {
                List<ReportMenuItem> ypologismosReports = new List<ReportMenuItem>();

                // Uses the same condition as the Arxaiotita entry in YpologismosReports.
                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτύπωση Πίνακα Αρχαιότητας",
                    IconClass="fas fa-file-excel",
                    Page = "/ProsopikoViewReports/PinakasArchaiotitasErgazomenonYpologismouExcel",
                    PostInNewTab = false,
                    IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Arxaiotita
                });

                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτυπωση Προαγωγών Υπαλλήλων (προ Απόφασης)",
                    IconClass="fas fa-file-excel",
                    Page = "/ProsopikoViewReports/ProagogesVathmouProApofasisReportExcel",
                    PostInNewTab = false,
                    IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Proakteoi
                });

                ypologismosReports.Add(new ReportMenuItem()
                {
                    Section = "Εκτυπωση Χορήγησης Βαθμών Υπαλλήλων (Προαγωγές)",
                    IconClass="fas fa-file-excel",
                    Page = "/ProsopikoViewReports/ProagogesVathmouReportExcel",
                    PostInNewTab = false,
                    IsVisible = Model.LogosYpologismou == LogosYpologismouProsopikou.Proakteoi
                });

                return ypologismosReports;
            }
        }

        public bool IsExportingExcel { get; private set; }


        /// <summary>
        /// Runs in a fixed order. The page size is set first, and both filter methods run
        /// synchronously before the first await. The required and reason-specific filters are
        /// therefore in InitialFilters and SubsetRequest before the lookup pairs are requested.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            SelectedPageSize = 100;
            SetInitialRequiredFilters();
            // Must run after SetInitialRequiredFilters. Both append to InitialFilters, and this
            // step also removes entries from it.
            SetFiltersByLogosYpologismou();
            // The dropdown pairs come from enum descriptions locally, with no server call.
            DiaforesKlimakiaVathmoiPairs = EnumHelper.GetDescriptionsList<DiaforesKlimakiaVathmoi>();
            ApofaseisKlimakiaVathmoiPairs = EnumHelper.GetDescriptionsList<ApofaseisFilter>();
            // The two server lookups are awaited one after another, not in parallel.
            EidiSymvasisPairs = await PairsHttpService.GetEidiSymvasisBaseCached();
            LogoiApoktisisPairs = await PairsHttpService.GetEnumPairs("LogosApoktisisKlimakiouVathmou");
        }

        /// <summary>
        /// Adds the filters that scope the list to the current calculation and, optionally, to one
        /// employee.
        /// </summary>
        private void SetInitialRequiredFilters()
        {
            // A null Model, a null Id and an Id of 0 all skip these filters, so an unsaved
            // calculation adds no calculation filter.
            if (Model?.Id != null && Model.Id != 0)
            {
                InitialFilters.Add(new PropertyFilter("YpologismosProsopikouId", Model.Id.ToString()));
                // The value is true.ToString(), which is "True", and it is added only together
                // with the calculation id filter.
                InitialFilters.Add(new PropertyFilter("eksairesiApospasmenon", true.ToString()));

            }

            // Checked independently of Model, so an employee filter can be added even when no
            // calculation filter was.
            if (ErgazomenosId != null)
            {
                InitialFilters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.Value.ToString()));
            }
        }

        /// <summary>
        /// Switches the date filter to the one that matches the calculation reason and removes the
        /// filters of the other date. Klimakia filters on ImerominiaLipsiKlimakiou and Proakteoi on
        /// ImerominiaLipsiProtinomenouVathmou. Both also set diaforesKlimakiaVathmoi to the
        /// matching enum number.
        /// </summary>
        private void SetFiltersByLogosYpologismou()
        {
            if (Model == null)
                return;
            switch (Model.LogosYpologismou)
            {
                case LogosYpologismouProsopikou.Klimakia:
                    // Copies a calculation date only when it is present. A null ImerominiaApo or
                    // ImerominiaEos leaves the existing bound as it was.
                    if (Model.ImerominiaApo != null)
                    {
                        ApoEktimomeniImerominiaLipsisKlimakiou = Model.ImerominiaApo;
                    }

                    if (Model.ImerominiaEos != null)
                    {
                        EosEktimomeniImerominiaLipsisKlimakiou = Model.ImerominiaEos;
                    }

                    // The range value is built from the bound properties, not from Model directly,
                    // so a bound that Model lacks keeps its earlier value.
                    PropertyFilter imerominiaLipsiKlimakiouFilter = new PropertyFilter("ImerominiaLipsiKlimakiou", 
                        FilterHelper.CreateDateRangeFilterValue(ApoEktimomeniImerominiaLipsisKlimakiou, EosEktimomeniImerominiaLipsisKlimakiou));
                    InitialFilters.Add(imerominiaLipsiKlimakiouFilter);
                    
                    // Removes only the first matching entry from InitialFilters, so if the same
                    // property was added twice one copy remains.
                    var filter = InitialFilters.Where(f => f.PropertyName == nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiProtinomenouVathmou)).FirstOrDefault();
                    if (filter != null)
                    {
                        InitialFilters.Remove(filter);
                    }
                    
                    // Clears the opposite date from the table's live request as well, along with
                    // its separate Apo and Eos range entries removed below.
                    var tableFilter = SubsetRequest.Filters.FirstOrDefault(f => f.PropertyName == nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiProtinomenouVathmou));
                    if (tableFilter != null)
                    {
                        SubsetRequest.Filters.Remove(tableFilter);
                    }

                    var rangeApoVathmouFilter = SubsetRequest.Filters.FirstOrDefault(f => f.PropertyName == "RangeApoImerominiaLipsiProtinomenouVathmou");
                    if (rangeApoVathmouFilter != null)
                    {
                        SubsetRequest.Filters.Remove(rangeApoVathmouFilter);
                    }

                    var rangeEosVathmouFilter = SubsetRequest.Filters.FirstOrDefault(f => f.PropertyName == "RangeEosImerominiaLipsiProtinomenouVathmou");
                    if (rangeEosVathmouFilter != null)
                    {
                        SubsetRequest.Filters.Remove(rangeEosVathmouFilter);
                    }
                    // Stores the numeric value of DiaforaSeKlimakio as a string through
                    // FilterHelper.SetFilter on the shared SubsetRequest.
                    FilterHelper.SetFilter(SubsetRequest, new PropertyFilter("diaforesKlimakiaVathmoi", ((int)DiaforesKlimakiaVathmoi.DiaforaSeKlimakio).ToString()));
                    break;

                // Mirrors the Klimakia case with the two dates swapped.
                case LogosYpologismouProsopikou.Proakteoi:
                    // As in the Klimakia case, a null calculation date keeps the current bound.
                    if (Model.ImerominiaApo != null)
                    {
                        ApoImerominiaLipsisProtinomenouVathmou = Model.ImerominiaApo;
                    }

                    if (Model.ImerominiaEos != null)
                    {
                        EosImerominiaLipsisProtinomenouVathmou = Model.ImerominiaEos;
                    }

                    PropertyFilter imerominiaLipsiProtinomenouVathmouFilter = new PropertyFilter("ImerominiaLipsiProtinomenouVathmou", 
                        FilterHelper.CreateDateRangeFilterValue(ApoImerominiaLipsisProtinomenouVathmou, EosImerominiaLipsisProtinomenouVathmou));
                    InitialFilters.Add(imerominiaLipsiProtinomenouVathmouFilter);

                    // Drops the first ImerominiaLipsiKlimakiou filter so only the vathmou date
                    // range stays in InitialFilters.
                    var klimakiouFilter = InitialFilters.Where(f => f.PropertyName == nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiKlimakiou)).FirstOrDefault();
                    if (klimakiouFilter != null)
                    {
                        InitialFilters.Remove(klimakiouFilter);
                    }

                    // Also removes the klimakiou filter and its Apo and Eos range entries from
                    // SubsetRequest.Filters.
                    var klimakiouTableFilter = SubsetRequest.Filters.FirstOrDefault(f => f.PropertyName == nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiKlimakiou));
                    if (klimakiouTableFilter != null)
                    {
                        SubsetRequest.Filters.Remove(klimakiouTableFilter);
                    }

                    var rangeApoKlimakiouFilter = SubsetRequest.Filters.Where(f => f.PropertyName == "RangeApoImerominiaLipsiKlimakiou").FirstOrDefault();
                    if (rangeApoKlimakiouFilter != null)
                    {
                        SubsetRequest.Filters.Remove(rangeApoKlimakiouFilter);
                    }

                    var rangeEosKlimakiouFilter = SubsetRequest.Filters.Where(f => f.PropertyName == "RangeEosImerominiaLipsiKlimakiou").FirstOrDefault();
                    if (rangeEosKlimakiouFilter != null)
                    {
                        SubsetRequest.Filters.Remove(rangeEosKlimakiouFilter);
                    }
                    // Stores the numeric value of DiaforaSeVathmo, the counterpart of the Klimakia
                    // case.
                    FilterHelper.SetFilter(SubsetRequest, new PropertyFilter("diaforesKlimakiaVathmoi", ((int)DiaforesKlimakiaVathmoi.DiaforaSeVathmo).ToString()));
                    break;



                // Any other reason, including Arxaiotita, adds no date filter and removes nothing.
                // It only sets diaforesKlimakiaVathmoi to an empty value.
                default:
                    FilterHelper.SetFilter(SubsetRequest, new PropertyFilter("diaforesKlimakiaVathmoi", ""));
                    break;
            }
        }

        /// <summary>
        /// Replaces Subset with the server's response to the current SubsetRequest. This includes
        /// whatever the filter methods above have set or removed in it.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await YpologismosHttpService.GetSubsetYpologismosProsopikouErgazomenos(SubsetRequest);
        }

    }
}
