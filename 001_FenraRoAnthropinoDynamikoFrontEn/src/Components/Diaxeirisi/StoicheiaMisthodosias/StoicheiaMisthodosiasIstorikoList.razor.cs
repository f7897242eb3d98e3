/*
 * Shows the payroll-item history records in a paged, sortable Telerik grid, limited to a single
 * template or to a single contract-type entry by whichever of the two id parameters is set.
 * Records are added and edited in a modal that hosts one of two detail components, and a
 * confirmation dialog guards deletion. Clicks only change component state: the edited record, the
 * modal-open flag and the id pending deletion. BuildRenderTree reads that state on the next render
 * to decide what is visible. Closing the modal or finishing a delete clears that state and asks
 * the grid to reload its data.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias
{
	/// <summary>
	/// Grid paging, sorting and the Subset/SubsetRequest pair come from BaseList. This class sets
	/// the initial filters, supplies the data call, and renders the grid, the modal and the delete
	/// dialog by hand in BuildRenderTree.
	/// </summary>
	[Layout(typeof(LayoutChooser))]
	public class StoicheiaMisthodosiasIstorikoList : BaseList<StoicheioMisthodosiasIstorikoDto>
	{
		#region Public propertiess
		/// <summary>
		/// Used for the list fetch in LoadSubset and the single-record delete in
		/// DeleteStoicheioMisthodosiasIstoriko.
		/// </summary>
		[Inject]
		public StoicheioMisthodosiasIstorikoHttpService StoicheioMisthodosiasIstorikoHttpService { get; set; }

		[Inject]
		public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

		/// <summary>
		/// This list and the next two are passed unchanged to whichever detail component the modal
		/// hosts.
		/// </summary>
		[Parameter]
		public List<Pair<int, string>> TypoiYpologismou { get; set; }

		[Parameter]
		public List<Pair<string, string>> EapForeisKratiseon { get; set; }

		[Parameter]
		public List<Pair<int, string>> EapKodikoiApodoxon { get; set; }

		/// <summary>
		/// May arrive from the parent. When it is null or empty, OnInitializedAsync fetches it from
		/// PairsMisthodosiaHttpService.
		/// </summary>
		[Parameter]
		public List<Pair<int, string>> StoicheiaMisthodosiasEktyposis { get; set; }

		/// <summary>
		/// When set, it adds a grid filter, prefills new records and selects
		/// StoicheioMisthodosiasIstorikoDetail for the modal, unless
		/// EidosSymvasisStoicheioMisthodosiasId is also set.
		/// </summary>
		[Parameter]
		public int? StoicheioMisthodosiasProtypoId { get; set; }

		/// <summary>
		/// A null value is what allows the delete button on each row and, in the template view, the
		/// Add button.
		/// </summary>
		[Parameter]
		public int? StoicheioMisthodosiasKodikosTaldevel { get; set; }

		/// <summary>
		/// When set, it takes precedence over the template id in the modal: new records get this id
		/// last, and the modal hosts the contract-type detail component.
		/// </summary>
		[Parameter]
		public int? EidosSymvasisStoicheioMisthodosiasId { get; set; }

		/// <summary>
		/// Only decides whether the Add button appears in the contract-type view. It is also passed
		/// to the contract-type detail component.
		/// </summary>
		[Parameter]
		public bool EpitrepetaiDiamorfosiAnaSymvasi { get; set; }

		/// <summary>
		/// A non-null value makes the ConfirmationDialog visible. Set from a row's delete button,
		/// and cleared on cancel or after the delete runs.
		/// </summary>
		public int? IdToDelete { get; set; }

		public bool IsEditIstorikoModalOpen { get; set; }

		/// <summary>
		/// Holds the record passed as Model to the detail component. It is null after
		/// OnCloseIstorikoModal.
		/// </summary>
		public StoicheioMisthodosiasIstorikoDto EditStoicheioMisthodosiasIstorikoDto { get; set; }

		/// <summary>
		/// Reads EditStoicheioMisthodosiasIstorikoDto directly, so it can only be evaluated while a
		/// record is being edited.
		/// </summary>
		public bool IsViewWithKodikosTaldevel
		{
			get
			{
				return !string.IsNullOrEmpty(EditStoicheioMisthodosiasIstorikoDto.KodikosTaldevel);
			}
		}

		public bool IsTyposYpologismouEnabled { get; set; }

		public bool IsPosoGiaYpologismoEnabled { get; set; }

		public bool IsPosostoEnabled { get; set; }

		public bool IsStatheroPosoEnabled { get; set; }

		/// <summary>
		/// Counts the rows of the currently loaded Subset whose ImerominiaEos is null. For example,
		/// two open-ended rows give a count of 2 and the property returns true. It sees only the
		/// current page, not every record in the store.
		/// </summary>
		public bool YparxounPanoApoEnaKenaEos
		{
			get
			{
				return Subset.Data.Where(si => si.ImerominiaEos == null).Count() > 1;
			}
		}

		/// <summary>
		/// Set in OnEditIstorikoModalClicked just before the modal opens.
		/// </summary>
		public string ModalTitle { get; set; }
		#endregion Public properties

		#region Lifecycle Hooks
		protected override async Task OnInitializedAsync()
		{
			InitialSorts.Add(new PropertySort("ImerominiaApo", true));
			// Each id parameter that is set becomes a filter. If both are set, both filters apply.
			if (StoicheioMisthodosiasProtypoId != null)
			{
				InitialFilters.Add(new PropertyFilter("StoicheioMisthodosiasProtypoId", StoicheioMisthodosiasProtypoId.ToString()));
			}

			if (EidosSymvasisStoicheioMisthodosiasId != null)
			{
				InitialFilters.Add(new PropertyFilter("EidosSymvasisStoicheioMisthodosiasId", EidosSymvasisStoicheioMisthodosiasId.ToString()));
			}

			// Fetched once at initialization, only when the parent supplied nothing.
			if (StoicheiaMisthodosiasEktyposis == null || StoicheiaMisthodosiasEktyposis.Any() == false)
			{
				StoicheiaMisthodosiasEktyposis = await PairsMisthodosiaHttpService.GetStoicheiaMisthodosiasEktyposisAsync();
			}
		}
		#endregion Lifecycle Hooks

		#region Methods
		/// <summary>
		/// Replaces Subset with the page, filters and sorts described by SubsetRequest.
		/// </summary>
		public override async Task LoadSubset()
		{
			Subset = await StoicheioMisthodosiasIstorikoHttpService.GetListSubset(SubsetRequest);
		}
		#endregion Methods

		#region Detail
		/// <summary>
		/// Passing null opens the modal for a new record. That record is prefilled with the
		/// template id, or with the contract-type id if that is set, because the contract-type
		/// assignment runs later and overwrites the first. A non-null dto replaces both prefills,
		/// and the grid row itself is edited.
		/// </summary>
		public void OnEditIstorikoModalClicked(StoicheioMisthodosiasIstorikoDto dto)
		{
			if (StoicheioMisthodosiasProtypoId != null)
			{
				EditStoicheioMisthodosiasIstorikoDto = new StoicheioMisthodosiasIstorikoDto()
				{
					StoicheioMisthodosiasProtypoId = StoicheioMisthodosiasProtypoId,
				};
			}

			if (EidosSymvasisStoicheioMisthodosiasId != null)
			{
				EditStoicheioMisthodosiasIstorikoDto = new StoicheioMisthodosiasIstorikoDto()
				{
					EidosSymvasisStoicheioMisthodosiasId = EidosSymvasisStoicheioMisthodosiasId,
				};
			}

			if (dto != null)
			{
				EditStoicheioMisthodosiasIstorikoDto = dto;
				// The title of an existing record shows its Id and KodikosTaldevel. A new record
				// gets the plain title.
				ModalTitle = $"Επεξεργασία Ιστορικού Στοιχείου (IstorikoId: {dto.Id}, IstorikoKodikosTaldevel: {dto.KodikosTaldevel})";
			}
			else
			{
				ModalTitle = $"Επεξεργασία Ιστορικού Στοιχείου";
			}

			IsEditIstorikoModalOpen = true;
		}

		/// <summary>
		/// Called when the modal raises ModalClosed and at the end of a delete. It clears the
		/// edited record and reloads the grid so that saved changes show.
		/// </summary>
		public void OnCloseIstorikoModal()
		{
			EditStoicheioMisthodosiasIstorikoDto = null;
			IsEditIstorikoModalOpen = false;
			ReloadGridData();
		}

		/// <summary>
		/// The service delete is awaited only when an id is pending. Clearing IdToDelete afterwards
		/// hides the confirmation dialog on the next render.
		/// </summary>
		public async Task DeleteStoicheioMisthodosiasIstoriko()
		{
			if (IdToDelete != null)
			{
				await StoicheioMisthodosiasIstorikoHttpService.Delete((int)IdToDelete!);
			}

			IdToDelete = null;
			OnCloseIstorikoModal();
			ReloadGridData();
		}
		#endregion Detail

		#region Render
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			// Only the two currency columns use this culture. The month formats and the percentage
			// use the current culture.
			CultureInfo cultureInfo = CultureInfo.GetCultureInfo("el-GR");

			// The warning appears above the grid whenever the loaded page holds more than one
			// record without an end date.
			if (YparxounPanoApoEnaKenaEos)
			{
				__builder.AddMarkupContent(0, "<div class=\"alert alert-danger\" role=\"alert\">\r\n        Υπάρχουν πάνω απο ένα στοιχεία με κενή ημερομηνία έως. Ύπάρχει πρόβλημα με τα δεδομένα στην βάση. Θα πρέπει να συμπληρώσετε την Ημερομηνία Έως στο Ιστορικό στην βάση.\r\n    </div>");
			}

			// && binds tighter than ||. The Add button shows in two cases: in the contract-type
			// view when per-contract configuration is allowed, or in the template view when
			// StoicheioMisthodosiasKodikosTaldevel is null.
			if (EidosSymvasisStoicheioMisthodosiasId != null && EpitrepetaiDiamorfosiAnaSymvasi || StoicheioMisthodosiasProtypoId != null && StoicheioMisthodosiasKodikosTaldevel == null)
			{
				// Passes null so the modal opens for a new record rather than an existing one.
				__builder.OpenElement(1, "button");
				__builder.AddAttribute(2, "class", "btn btn-primary");
				__builder.AddAttribute(3, "type", "button");
				__builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditIstorikoModalClicked(null)));
				__builder.AddMarkupContent(5, "<i class=\"fas fa-plus\"></i> Προσθήκη\r\n\t");
				__builder.CloseElement();
			}

			// Pager with numbered buttons, up to 10 page buttons, and the page-size choices from
			// the base list.
			RenderFragment gridSettings = __builder2 =>
			{
				__builder2.OpenComponent<GridPagerSettings>(16);
				__builder2.AddAttribute(17, "InputType", PagerInputType.Buttons);
				__builder2.AddAttribute(18, "PageSizes", PageSizes);
				__builder2.AddAttribute(19, "ButtonCount", 10);
				__builder2.CloseComponent();
			};

			// Each template casts the grid's object context back to the row DTO. The
			// month-and-year format shows only the month and year of the start date.
			RenderFragment<object> imerominiaApoTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				__builder3.AddContent(26, istoriko.ImerominiaApo.ToString("MMM yyyy"));
			};

			RenderFragment<object> imerominiaEosTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				// An open-ended record has a null ImerominiaEos and renders an empty cell.
				__builder3.AddContent(33, istoriko.ImerominiaEos?.ToString("MMM yyyy"));
			};

			RenderFragment<object> posoGiaYpologismoTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				// Uses el-GR currency formatting, so the group separator, decimal separator and
				// currency symbol follow that culture whatever the browser culture is.
				__builder3.AddContent(50, string.Format(cultureInfo, "{0:C}", istoriko.PosoGiaYpologismo));
			};

			RenderFragment<object> posostoTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				// Always shows three decimals followed by a percent sign. For example, 12.5
				// renders as 12.500 % under a culture whose decimal separator is a dot.
				__builder3.AddContent(57, $"{istoriko.Pososto:0.000} %");
			};

			RenderFragment<object> posoTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				__builder3.AddContent(64, string.Format(cultureInfo, "{0:C}", istoriko.Poso));
			};

			RenderFragment<object> meiosiPosouMeApousiaTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				// Wrapped in MarkupString so the icon HTML is rendered rather than escaped. A
				// check icon means true and a cross means false.
				__builder3.AddContent(81, new MarkupString(istoriko.MeiosiPosouMeApousia ? "<i class='fas fa-check'></i>" : "<i class='fas fa-times'></i>"));
			};

			RenderFragment<object> symmetecheiStonYpologismoForouTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				__builder3.AddContent(88, new MarkupString(istoriko.SymmetecheiStonYpologismoForou ? "<i class='fas fa-check'></i>" : "<i class='fas fa-times'></i>"));
			};

			RenderFragment<object> symmetecheiStonYpologismoApergiasTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				__builder3.AddContent(95, new MarkupString(istoriko.SymmetecheiStonYpologismoApergias ? "<i class='fas fa-check'></i>" : "<i class='fas fa-times'></i>"));
			};

			RenderFragment<object> eksaireitaiApoTousTypousYpologismouTemplate = context => __builder3 =>
			{
				var istoriko = context as StoicheioMisthodosiasIstorikoDto;
				__builder3.AddContent(102, new MarkupString(istoriko.EksaireitaiApoTousTypousYpologismou ? "<i class='fas fa-check'></i>" : "<i class='fas fa-times'></i>"));
			};

			// The edit button passes the row itself, so the modal edits that DTO instance. The
			// delete button only records the row's Id, and the confirmation dialog performs the
			// delete.
			RenderFragment<object> actionsTemplate = context => __builder3 =>
			{
				var item = context as StoicheioMisthodosiasIstorikoDto;
				__builder3.OpenElement(110, "button");
				__builder3.AddAttribute(111, "class", "my-0 btn btn-sm btn-outline-primary");
				__builder3.AddAttribute(112, "type", "button");
				__builder3.AddAttribute(113, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEditIstorikoModalClicked(item)));
				__builder3.AddMarkupContent(114, "<i class=\"fas fa-edit\"></i>");
				__builder3.CloseElement();
				// Because of the trailing || term, this whole condition comes down to
				// StoicheioMisthodosiasKodikosTaldevel == null, whatever
				// EpitrepetaiDiamorfosiAnaSymvasi is.
				if (EpitrepetaiDiamorfosiAnaSymvasi && StoicheioMisthodosiasKodikosTaldevel == null || StoicheioMisthodosiasKodikosTaldevel == null)
				{
					__builder3.OpenElement(115, "button");
					__builder3.AddAttribute(116, "class", "ml-1 my-0 btn btn-sm btn-outline-danger");
					__builder3.AddAttribute(117, "type", "button");
					__builder3.AddAttribute(118, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = item.Id));
					__builder3.AddMarkupContent(119, "<i class=\"fas fa-trash-alt\"></i>");
					__builder3.CloseElement();
				}
			};

			// Each Field names the DTO property used for sorting. Columns without a Template show
			// the raw property value.
			RenderFragment gridColumns = __builder2 =>
			{
				__builder2.OpenComponent<GridColumn>(21);
				__builder2.AddAttribute(22, "Field", "ImerominiaApo");
				__builder2.AddAttribute(23, "Title", "Ημ. Από");
				__builder2.AddAttribute(24, "Width", "100px");
				__builder2.AddAttribute(25, "Template", imerominiaApoTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(27, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(28);
				__builder2.AddAttribute(29, "Field", "ImerominiaEos");
				__builder2.AddAttribute(30, "Title", "Ημ. Έως");
				__builder2.AddAttribute(31, "Width", "100px");
				__builder2.AddAttribute(32, "Template", imerominiaEosTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(34, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(35);
				__builder2.AddAttribute(36, "Field", "PerigrafiEktyposis");
				__builder2.AddAttribute(37, "Title", "Περιγραφή Εκτύπωσης");
				__builder2.AddAttribute(38, "Width", "200px");
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(39, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(40);
				__builder2.AddAttribute(41, "Field", "TyposYpologismouPerigrafi");
				__builder2.AddAttribute(42, "Title", "Τύπος Υπολογισμού");
				__builder2.AddAttribute(43, "Width", "180px");
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(44, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(45);
				__builder2.AddAttribute(46, "Field", "PosoGiaYpologismo");
				__builder2.AddAttribute(47, "Title", "Ποσό για Υπολογισμό");
				__builder2.AddAttribute(48, "Width", "190px");
				__builder2.AddAttribute(49, "Template", posoGiaYpologismoTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(51, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(52);
				__builder2.AddAttribute(53, "Field", "Pososto");
				__builder2.AddAttribute(54, "Title", "Ποσοστό");
				__builder2.AddAttribute(55, "Width", "120px");
				__builder2.AddAttribute(56, "Template", posostoTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(58, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(59);
				__builder2.AddAttribute(60, "Field", "Poso");
				__builder2.AddAttribute(61, "Title", "Ποσό");
				__builder2.AddAttribute(62, "Width", "90px");
				__builder2.AddAttribute(63, "Template", posoTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(65, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(66);
				__builder2.AddAttribute(67, "Field", "ForeasEAP");
				__builder2.AddAttribute(68, "Title", "Φορέας ΕΑΠ");
				__builder2.AddAttribute(69, "Width", "140px");
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(70, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(71);
				__builder2.AddAttribute(72, "Field", "KodikosEAPTyposApodoxon");
				__builder2.AddAttribute(73, "Title", "Κωδικός ΕΑΠ Αποδοχών");
				__builder2.AddAttribute(74, "Width", "270px");
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(75, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(76);
				__builder2.AddAttribute(77, "Field", "MeiosiPosouMeApousia");
				__builder2.AddAttribute(78, "Title", "Μείωση Ποσού με Απουσία");
				__builder2.AddAttribute(79, "Width", "240px");
				__builder2.AddAttribute(80, "Template", meiosiPosouMeApousiaTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(82, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(83);
				__builder2.AddAttribute(84, "Field", "SymmetecheiStonYpologismoForou");
				__builder2.AddAttribute(85, "Title", "Συμμετέχει στον Υπολογισμό Φόρου");
				__builder2.AddAttribute(86, "Width", "310px");
				__builder2.AddAttribute(87, "Template", symmetecheiStonYpologismoForouTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(89, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(90);
				__builder2.AddAttribute(91, "Field", "SymmetecheiStonYpologismoApergias");
				__builder2.AddAttribute(92, "Title", "Συμμετέχει στον Υπολογισμό Απεργίας");
				__builder2.AddAttribute(93, "Width", "320px");
				__builder2.AddAttribute(94, "Template", symmetecheiStonYpologismoApergiasTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(96, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(97);
				__builder2.AddAttribute(98, "Field", "EksaireitaiApoTousTypousYpologismou");
				__builder2.AddAttribute(99, "Title", "Εξαιρείται απο τους Τύπους Υπολογισμού");
				__builder2.AddAttribute(100, "Width", "320px");
				__builder2.AddAttribute(101, "Template", eksaireitaiApoTousTypousYpologismouTemplate);
				__builder2.CloseComponent();
				__builder2.AddMarkupContent(103, "\r\n\t\t");
				__builder2.OpenComponent<GridColumn>(104);
				__builder2.AddAttribute(105, "Field", "Id");
				__builder2.AddAttribute(106, "Title", "");
				__builder2.AddAttribute(107, "Width", "80px");
				// The actions column stays locked in place while the wide grid scrolls
				// horizontally.
				__builder2.AddAttribute(108, "Locked", true);
				__builder2.AddAttribute(109, "Template", actionsTemplate);
				__builder2.CloseComponent();
			};

			// The loader container is turned off. Data arrives through OnRead rather than a bound
			// collection.
			__builder.OpenComponent<TelerikGrid<StoicheioMisthodosiasIstorikoDto>>(6);
			__builder.AddAttribute(7, "EnableLoaderContainer", false);
			__builder.AddAttribute(8, "Resizable", true);
			__builder.AddAttribute(9, "Pageable", true);
			__builder.AddAttribute(10, "Sortable", true);
			__builder.AddAttribute(11, "PageSize", SelectedPageSize);
			// Each page, sort or initial load raises OnRead, which is handled by ReadItems from
			// the base class.
			__builder.AddAttribute(12, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
			__builder.AddAttribute(13, "Width", "100%");
			__builder.AddAttribute(14, "ScrollMode", GridScrollMode.Scrollable);
			__builder.AddAttribute(15, "GridSettings", gridSettings);
			__builder.AddAttribute(20, "GridColumns", gridColumns);
			// Keeps the rendered grid instance in the base class's Grid property after each
			// render.
			__builder.AddComponentReferenceCapture(120, value => Grid = (TelerikGrid<StoicheioMisthodosiasIstorikoDto>)value);
			__builder.CloseComponent();
			__builder.AddMarkupContent(121, "     \r\n\r\n");

			// The contract-type detail is checked first. When neither id is set, the modal has no
			// content.
			RenderFragment modalContent = __builder2 =>
			{
				if (EidosSymvasisStoicheioMisthodosiasId != null)
				{
					__builder2.OpenComponent<StoicheioMisthodosiasEidosSymvasisIstorikoDetail>(128);
					__builder2.AddAttribute(129, "Model", EditStoicheioMisthodosiasIstorikoDto);
					__builder2.AddAttribute(130, "StoicheioMisthodosiasKodikosTaldevel", StoicheioMisthodosiasKodikosTaldevel);
					__builder2.AddAttribute(131, "EpitrepetaiDiamorfosiAnaSymvasi", EpitrepetaiDiamorfosiAnaSymvasi);
					__builder2.AddAttribute(132, "TypoiYpologismou", TypoiYpologismou);
					__builder2.AddAttribute(133, "EapForeisKratiseon", EapForeisKratiseon);
					__builder2.AddAttribute(134, "EapKodikoiApodoxon", EapKodikoiApodoxon);
					__builder2.AddAttribute(135, "StoicheiaMisthodosiasEktyposis", StoicheiaMisthodosiasEktyposis);
					__builder2.CloseComponent();
				}
				else if (StoicheioMisthodosiasProtypoId != null)
				{
					__builder2.OpenComponent<StoicheioMisthodosiasIstorikoDetail>(136);
					__builder2.AddAttribute(137, "Model", EditStoicheioMisthodosiasIstorikoDto);
					__builder2.AddAttribute(138, "StoicheioMisthodosiasKodikosTaldevel", StoicheioMisthodosiasKodikosTaldevel);
					__builder2.AddAttribute(139, "TypoiYpologismou", TypoiYpologismou);
					__builder2.AddAttribute(140, "EapForeisKratiseon", EapForeisKratiseon);
					__builder2.AddAttribute(141, "EapKodikoiApodoxon", EapKodikoiApodoxon);
					__builder2.AddAttribute(142, "StoicheiaMisthodosiasEktyposis", StoicheiaMisthodosiasEktyposis);
					__builder2.CloseComponent();
				}
			};

			// IsOpen follows IsEditIstorikoModalOpen on each render. Closing the modal calls
			// OnCloseIstorikoModal, which clears the record and reloads the grid.
			__builder.OpenComponent<Modal>(122);
			__builder.AddAttribute(123, "Title", ModalTitle);
			__builder.AddAttribute(124, "FixedWidth", "80%");
			__builder.AddAttribute(125, "IsOpen", IsEditIstorikoModalOpen);
			__builder.AddAttribute(126, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnCloseIstorikoModal));
			__builder.AddAttribute(127, "ChildContent", modalContent);
			__builder.CloseComponent();
			__builder.AddMarkupContent(143, "\r\n\r\n");

			// Confirming runs DeleteStoicheioMisthodosiasIstoriko. Cancelling clears IdToDelete,
			// which hides the dialog without calling the service.
			__builder.OpenComponent<ConfirmationDialog>(144);
			__builder.AddAttribute(145, "OnConfirm", EventCallback.Factory.Create(this, DeleteStoicheioMisthodosiasIstoriko));
			__builder.AddAttribute(146, "Visible", IdToDelete != null);
			__builder.AddAttribute(147, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
			__builder.AddAttribute(148, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Στοιχείο;");
			__builder.AddAttribute(149, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
			__builder.CloseComponent();
		}
		#endregion Render
	}
}
