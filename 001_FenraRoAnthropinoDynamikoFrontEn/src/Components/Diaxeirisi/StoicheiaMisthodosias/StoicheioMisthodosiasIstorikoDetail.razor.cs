/*
 * Renders and saves an edit form for one payroll-item history record held in Model, built by hand
 * with RenderTreeBuilder and Telerik inputs. Each input writes straight into Model through its
 * ValueChanged callback. The OnChange handlers then move dates to month bounds or keep the three
 * amount modes apart, clearing the others and toggling the Is...Enabled flags that the render
 * reads. These modes are calculation type, amount for calculation with percentage, and fixed
 * amount. OnInitialized derives the flags from Model and from
 * StoicheioMisthodosiasKodikosTaldevel, and saving sends Model to the HTTP service as an update or
 * a create, then re-derives the flags from the saved state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias;

[Layout(typeof(LayoutChooser))]
public class StoicheioMisthodosiasIstorikoDetail : ComponentBase
{
	/// <summary>
	/// Must be set before OnInitialized runs, because CheckEnabledAndDisabledControls reads
	/// Model.Id and the amount fields at once.
	/// </summary>
	[Parameter]
	public StoicheioMisthodosiasIstorikoDto Model { get; set; }
	/// <summary>
	/// Read only in OnInitialized and never in OnParametersSet, so a new value passed after the
	/// first render does not change IsFullView or IsCases_EapEnabled.
	/// </summary>
	[Parameter]
	public int? StoicheioMisthodosiasKodikosTaldevel { get; set; }
	/// <summary>
	/// Option lists for the combo boxes: each Pair's Key is the stored value and its Value is the
	/// text shown.
	/// </summary>
	[Parameter]
	public List<Pair<int, string>> TypoiYpologismou { get; set; }
	[Parameter]
	public List<Pair<string, string>> EapForeisKratiseon { get; set; }
	[Parameter]
	public List<Pair<int, string>> EapKodikoiApodoxon { get; set; }
	[Parameter]
	public List<Pair<int, string>> StoicheiaMisthodosiasEktyposis { get; set; }

	[Inject]
	public StoicheioMisthodosiasIstorikoHttpService StoicheioMisthodosiasIstorikoHttpService { get; set; }

	/// <summary>
	/// True only when StoicheioMisthodosiasKodikosTaldevel is null. It is set once in OnInitialized.
	/// </summary>
	public bool IsFullView { get; set; }
	/// <summary>
	/// The four amount flags below are combined with IsFullView in the render, so in a restricted
	/// view the amount inputs stay read-only whatever these hold.
	/// </summary>
	public bool IsCases_EapEnabled { get; set; }
	public bool IsTyposYpologismouEnabled { get; set; }
	public bool IsPosoGiaYpologismoEnabled { get; set; }
	public bool IsPosostoEnabled { get; set; }
	public bool IsStatheroPosoEnabled { get; set; }

	/// <summary>
	/// Filled in OnInitialized from EnumHelper.GetDescriptionsListEnumNullable; the nullable key
	/// matches Model.ApdEidikiKatigoria, which may hold no category.
	/// </summary>
	public List<Pair<ApdEidikiKatigoria?, string>> ApdEidikesKatigories { get; set; }

	/// <summary>
	/// CheckEnabledAndDisabledControls only sets the amount flags, which is why it can run before
	/// IsFullView is known. A null code gives full editing. Otherwise only the EAP and ΑΠΔ fields
	/// can open, and only for a code in KodikoiTaldevelGiaEpistrofes or equal to
	/// loipaEpoidomataKodikosTaldevel.
	/// </summary>
	protected override void OnInitialized()
	{
		CheckEnabledAndDisabledControls();
		IsFullView = StoicheioMisthodosiasKodikosTaldevel == null;
		IsCases_EapEnabled = StoicheioMisthodosiasKodikosTaldevel == null
			|| KodikoiTaldevelStoicheion.KodikoiTaldevelGiaEpistrofes.Any(ke => ke == StoicheioMisthodosiasKodikosTaldevel)
			|| StoicheioMisthodosiasKodikosTaldevel == KodikoiTaldevelStoicheion.loipaEpoidomataKodikosTaldevel;

		ApdEidikesKatigories = EnumHelper.GetDescriptionsListEnumNullable<ApdEidikiKatigoria>();
	}
	public async Task OnSaveStoicheioMisthodosiasIstorikoClicked()
	{
		// An Id above 0 marks a stored record; 0 or less goes to Create.
		if (Model.Id > 0)
		{
			await this.StoicheioMisthodosiasIstorikoHttpService.Update(Model);
		}
		else
		{
			var response = await this.StoicheioMisthodosiasIstorikoHttpService.Create(Model);

			// A null response leaves Model as it was, so its Id stays 0 and the next click tries
			// Create again.
			if (response != null)
			{
				// From here on the button label and the next save both follow the returned DTO's
				// Id.
				Model = response;
			}
		}
		// Re-derives the flags from what was saved; e.g. after saving a fixed amount of 50 with no
		// amount for calculation, only the fixed-amount box stays open.
		CheckEnabledAndDisabledControls();
		this.StateHasChanged();
	}
	public void OnApoChanged()
	{
		// Runs after the picker has written the chosen date into Model; the value from
		// FirstDayOfMonth replaces it and is what the label and a save use.
		Model.ImerominiaApo = Model.ImerominiaApo.FirstDayOfMonth();
	}
	public void OnEosChanged()
	{
		// A cleared end date stays null and the period stays open; only a set date goes through
		// LastDayOfMonth.
		if (Model.ImerominiaEos.HasValue)
			Model.ImerominiaEos = Model.ImerominiaEos.Value.LastDayOfMonth();
	}
	private void OnTyposYpolgismouChanged()
	{
		// A chosen type closes the other two amount modes but leaves Pososto as it is, since the
		// percentage box stays enabled alongside a type.
		if (Model.TyposYpologismouId != null)
		{

			Model.PosoGiaYpologismo = null;
			// Poso is non-nullable, so 0 is how the fixed amount is marked unset.
			Model.Poso = 0;
			IsPosoGiaYpologismoEnabled = false;
			IsStatheroPosoEnabled = false;
			IsPosostoEnabled = true;
		}
		else
		{
			// Clearing the type reopens every mode and also zeroes Pososto.
			ClearAllAndInit();
		}
	}
    private void OnPosoGiaYpolgismoChanged()
    {
        // Entering an amount for calculation makes it the active mode; the percentage box opens
        // because that amount is multiplied by it.
        if (Model.PosoGiaYpologismo != null)
        {
            Model.Poso = 0;
            Model.TyposYpologismouId = null;
            IsTyposYpologismouEnabled = false;
            IsStatheroPosoEnabled = false;
            IsPosostoEnabled = true;
        }
        else
        {
	        // Emptying the amount resets all amount fields, as clearing the type does.
	        ClearAllAndInit();
        }
    }
	private void OnStatheroPosoChanged()
	{
		// Any nonzero value counts as fixed mode; the box's Min of 0 keeps UI input at or above
		// zero, so setting it back to 0 is how the mode is left.
		if (Model.Poso != 0)
		{
			Model.PosoGiaYpologismo = null;
			// Pososto is zeroed too, since the fixed amount does not use a percentage and every
			// other amount input is closed.
			Model.Pososto = 0;
			Model.TyposYpologismouId = null;
			IsTyposYpologismouEnabled = false;
			IsPosoGiaYpologismoEnabled = false;
			IsPosostoEnabled = false;
		}
		else
		{
			ClearAllAndInit();
		}
	}
	private void CheckEnabledAndDisabledControls()
	{
		// An Id of 0 means unsaved; this gives the same flag state as ClearAllAndInit, with the
		// percentage closed until a mode that uses it is picked.
		if (Model.Id == 0)
		{
			IsTyposYpologismouEnabled = true;
			IsPosoGiaYpologismoEnabled = true;
			IsStatheroPosoEnabled = true;
			IsPosostoEnabled = false;
		}
		else
		{
			// Checks run in priority order: amount for calculation, then a positive fixed amount,
			// then a type. A stored record matching none leaves every flag at its previous value,
			// which is false on first init. E.g. Id 7, PosoGiaYpologismo 1000, Poso 0 opens the
			// amount and percentage and closes type and fixed.
			if (Model.PosoGiaYpologismo != null)
			{
				IsPosoGiaYpologismoEnabled = true;
				IsStatheroPosoEnabled = false;
				IsTyposYpologismouEnabled = false;
				IsPosostoEnabled = true;
			}
			else if (Model.Poso > 0)
			{
				IsTyposYpologismouEnabled = false;
				IsPosoGiaYpologismoEnabled = false;
				IsPosostoEnabled = false;
				IsStatheroPosoEnabled = true;
			}
			else if (Model.TyposYpologismouId != null)
			{
				// This branch ends with the percentage and type combo enabled and the fixed amount
				// closed, and leaves IsPosoGiaYpologismoEnabled as it was.
				IsStatheroPosoEnabled = false;
				IsPosostoEnabled = false;
				IsPosostoEnabled = true;
				IsTyposYpologismouEnabled = true;
			}
		}

	}
	/// <summary>
	/// Resets every amount field, Pososto included, and reopens the three modes with the percentage
	/// closed.
	/// </summary>
	private void ClearAllAndInit()
	{
		Model.TyposYpologismouId = null;
		Model.PosoGiaYpologismo = null;
		Model.Poso = 0;
		Model.Pososto = 0;
		IsTyposYpologismouEnabled = true;
		IsPosoGiaYpologismoEnabled = true;
		IsPosostoEnabled = false;
		IsStatheroPosoEnabled = true;
	}

	/// <summary>
	/// Sequence numbers are literal and unique in this method so Blazor's diff can match frames
	/// between renders. AddInfoTooltip and AddSwitch take one outer number and open a region, so
	/// their own numbering restarts at 0 without clashing. The form has four rows: dates and
	/// amounts, the EAP, ΑΠΔ and print combos, then two rows of switches, followed by the save
	/// button.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "card-body");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "col-12 form-group row mb-2");

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "col-md-2");
		builder.OpenElement(6, "label");
		builder.AddContent(7, "Ημ. Από (");
		// The picker shows only month and year, so the label shows the full stored date after the
		// handler has adjusted it.
		builder.AddContent(8, Model.ImerominiaApo.ToString("dd/MM/yyyy"));
		builder.AddContent(9, ")");
		builder.CloseElement();
		builder.OpenComponent<TelerikDatePicker<DateTime>>(10);
		builder.AddAttribute(11, "Class", "form-control");
		// A Year bottom view with the MMM yyyy format makes the picker choose a month rather than
		// a day.
		builder.AddAttribute(12, "BottomView", CalendarView.Year);
		builder.AddAttribute(13, "Format", "MMM yyyy");
		// OnChange handlers read the Model field that the ValueChanged lambda below has already
		// written.
		builder.AddAttribute(14, "OnChange", EventCallback.Factory.Create<object>(this, OnApoChanged));
		builder.AddAttribute(15, "Enabled", IsFullView);
		builder.AddAttribute(16, "Value", Model.ImerominiaApo);
		builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaApo = value));
		// ValueExpression names the bound Model field, as @bind-Value would generate it.
		builder.AddAttribute(18, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaApo));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "col-md-2");
		builder.OpenElement(21, "label");
		builder.AddContent(22, "Ημ. Έως ");
		// A null end date shows no bracketed date, marking an open period.
		builder.AddContent(23, Model.ImerominiaEos.HasValue ? "(" + Model.ImerominiaEos.Value.ToString("dd/MM/yyyy") + ")" : "");
		builder.CloseElement();
		builder.OpenComponent<TelerikDatePicker<DateTime?>>(24);
		builder.AddAttribute(25, "Class", "form-control");
		builder.AddAttribute(26, "BottomView", CalendarView.Year);
		builder.AddAttribute(27, "Format", "MMM yyyy");
		builder.AddAttribute(28, "OnChange", EventCallback.Factory.Create<object>(this, OnEosChanged));
		builder.AddAttribute(29, "Enabled", IsFullView);
		builder.AddAttribute(30, "Value", Model.ImerominiaEos);
		builder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ImerominiaEos = value));
		builder.AddAttribute(32, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaEos));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(33, "div");
		builder.AddAttribute(34, "class", "col-md-2");
		builder.OpenElement(35, "label");
		builder.AddAttribute(36, "class", "d-flex");
		builder.AddMarkupContent(37, "Τύπος Υπολογισμού <div id=\"infoToolTipTypos\" class=\"ml-1\"><i id=\"infoToolTipTypos\" class=\"far fa-question-circle\"></i></div>");
		AddInfoTooltip(builder, 38, "#infoToolTipTypos", "Δεν χρησιμοποιείται αν έχετε ορίσει Ποσό για Υπολογισμό ή Σταθερό Ποσό.");
		builder.CloseElement();
		builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(39);
		builder.AddAttribute(40, "Class", "w-100");
		builder.AddAttribute(41, "FilterOperator", StringFilterOperator.Contains);
		builder.AddAttribute(42, "Data", TypoiYpologismou);
		builder.AddAttribute(43, "ValueField", "Key");
		builder.AddAttribute(44, "TextField", "Value");
		builder.AddAttribute(45, "Placeholder", "Επιλογή...");
		builder.AddAttribute(46, "Filterable", true);
		builder.AddAttribute(47, "ClearButton", true);
		// Each amount input needs both its own flag and IsFullView to be editable.
		builder.AddAttribute(48, "Enabled", IsTyposYpologismouEnabled && IsFullView);
		builder.AddAttribute(49, "OnChange", EventCallback.Factory.Create<object>(this, OnTyposYpolgismouChanged));
		builder.AddAttribute(50, "Value", Model.TyposYpologismouId);
		builder.AddAttribute(51, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.TyposYpologismouId = value));
		builder.AddAttribute(52, "ValueExpression", (Expression<Func<int?>>)(() => Model.TyposYpologismouId));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(53, "div");
		builder.AddAttribute(54, "class", "col-md-2");
		builder.OpenElement(55, "label");
		builder.AddAttribute(56, "class", "d-flex");
		builder.AddMarkupContent(57, "Ποσό για Υπολογισμό <div id=\"infoToolTipPosoGiaYpologismo\" class=\"ml-1\"><i id=\"infoToolTipPosoGiaYpologismo\" class=\"far fa-question-circle\"></i></div>");
		AddInfoTooltip(builder, 58, "#infoToolTipPosoGiaYpologismo", "Δεν χρησιμοποιείται αν έχετε ορίσει Σταθερό Ποσό ή Τύπο Υπολογισμού. Πολλαπλασιάζεται με το Ποσοστό.");
		builder.CloseElement();
		builder.OpenComponent<TelerikNumericTextBox<decimal?>>(59);
		// Min 0 keeps the amount non-negative while null stays allowed; emptying the box sends
		// OnPosoGiaYpolgismoChanged to ClearAllAndInit.
		builder.AddAttribute(60, "Min", (decimal?)0);
		builder.AddAttribute(61, "Enabled", IsPosoGiaYpologismoEnabled && IsFullView);
		builder.AddAttribute(62, "OnChange", EventCallback.Factory.Create<object>(this, OnPosoGiaYpolgismoChanged));
		builder.AddAttribute(63, "Value", Model.PosoGiaYpologismo);
		builder.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => Model.PosoGiaYpologismo = value));
		builder.AddAttribute(65, "ValueExpression", (Expression<Func<decimal?>>)(() => Model.PosoGiaYpologismo));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(66, "div");
		builder.AddAttribute(67, "class", "col-md-2");
		builder.OpenElement(68, "label");
		builder.AddAttribute(69, "class", "d-flex");
		builder.AddMarkupContent(70, "Ποσοστό <div id=\"infoToolTipPososto\" class=\"ml-1\"><i id=\"infoToolTipPososto\" class=\"far fa-question-circle\"></i></div>");
		AddInfoTooltip(builder, 71, "#infoToolTipPososto", "Δεν χρησιμοποιείται αν έχετε ορίσει Σταθερό Ποσό.");
		builder.CloseElement();
		// This box has no OnChange, so editing the percentage never switches modes; it accepts
		// -100 to 100 with three decimals, e.g. 12.345.
		builder.OpenComponent<TelerikNumericTextBox<decimal>>(72);
		builder.AddAttribute(73, "Decimals", 3);
		builder.AddAttribute(74, "Min", -100m);
		builder.AddAttribute(75, "Max", 100m);
		builder.AddAttribute(76, "Enabled", IsPosostoEnabled && IsFullView);
		builder.AddAttribute(77, "Value", Model.Pososto);
		builder.AddAttribute(78, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.Pososto = value));
		builder.AddAttribute(79, "ValueExpression", (Expression<Func<decimal>>)(() => Model.Pososto));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(80, "div");
		builder.AddAttribute(81, "class", "col-md-2");
		builder.OpenElement(82, "label");
		builder.AddAttribute(83, "class", "d-flex");
		builder.AddMarkupContent(84, "Σταθερό Ποσό <div id=\"infoToolTipStatheroPoso\" class=\"ml-1\"><i id=\"infoToolTipStatheroPoso\" class=\"far fa-question-circle\"></i></div>");
		AddInfoTooltip(builder, 85, "#infoToolTipStatheroPoso", "Δεν χρησιμοποιείται αν έχετε ορίσει Ποσό για Υπολογισμό ή Τύπο Υπολογισμού.");
		builder.CloseElement();
		// The fixed amount is a non-nullable decimal, so 0 stands for unset and clearing it
		// triggers ClearAllAndInit.
		builder.OpenComponent<TelerikNumericTextBox<decimal>>(86);
		builder.AddAttribute(87, "Min", 0m);
		builder.AddAttribute(88, "Enabled", IsStatheroPosoEnabled && IsFullView);
		builder.AddAttribute(89, "OnChange", EventCallback.Factory.Create<object>(this, OnStatheroPosoChanged));
		builder.AddAttribute(90, "Value", Model.Poso);
		builder.AddAttribute(91, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.Poso = value));
		builder.AddAttribute(92, "ValueExpression", (Expression<Func<decimal>>)(() => Model.Poso));
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(93, "div");
		builder.AddAttribute(94, "class", "col-12 form-group row mb-2");

		builder.OpenElement(95, "div");
		builder.AddAttribute(96, "class", "col-md-3");
		builder.AddMarkupContent(97, "<label>Φορέας ΕΑΠ</label>");
		builder.OpenComponent<TelerikComboBox<Pair<string, string>, string>>(98);
		builder.AddAttribute(99, "Class", "w-100");
		builder.AddAttribute(100, "FilterOperator", StringFilterOperator.Contains);
		builder.AddAttribute(101, "Data", EapForeisKratiseon);
		builder.AddAttribute(102, "ValueField", "Key");
		builder.AddAttribute(103, "TextField", "Value");
		builder.AddAttribute(104, "Placeholder", "Επιλογή...");
		builder.AddAttribute(105, "Filterable", true);
		builder.AddAttribute(106, "ClearButton", true);
		// AllowCustom lets the user type a value not in EapForeisKratiseon, and it is stored as
		// typed in ForeasEAP.
		builder.AddAttribute(107, "AllowCustom", true);
		// IsCases_EapEnabled is already true whenever IsFullView is, so these three combos open
		// exactly when IsCases_EapEnabled is true.
		builder.AddAttribute(108, "Enabled", IsFullView || IsCases_EapEnabled);
		builder.AddAttribute(109, "Value", Model.ForeasEAP);
		builder.AddAttribute(110, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ForeasEAP = value));
		builder.AddAttribute(111, "ValueExpression", (Expression<Func<string>>)(() => Model.ForeasEAP));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(112, "div");
		builder.AddAttribute(113, "class", "col-md-3");
		builder.AddMarkupContent(114, "<label>Κωδικός ΕΑΠ Αποδοχών</label>");
		builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(115);
		builder.AddAttribute(116, "Class", "w-100");
		builder.AddAttribute(117, "FilterOperator", StringFilterOperator.Contains);
		builder.AddAttribute(118, "Data", EapKodikoiApodoxon);
		builder.AddAttribute(119, "ValueField", "Key");
		builder.AddAttribute(120, "TextField", "Value");
		builder.AddAttribute(121, "Placeholder", "Επιλογή...");
		builder.AddAttribute(122, "Filterable", true);
		builder.AddAttribute(123, "ClearButton", true);
		builder.AddAttribute(124, "Enabled", IsFullView || IsCases_EapEnabled);
		builder.AddAttribute(125, "Value", Model.KodikosEAPTyposApodoxon);
		builder.AddAttribute(126, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.KodikosEAPTyposApodoxon = value));
		builder.AddAttribute(127, "ValueExpression", (Expression<Func<int?>>)(() => Model.KodikosEAPTyposApodoxon));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(128, "div");
		builder.AddAttribute(129, "class", "col-md-3");
		builder.AddMarkupContent(130, "<label>Ειδική Κατηγορία ΑΠΔ</label>");
		builder.OpenComponent<TelerikComboBox<Pair<ApdEidikiKatigoria?, string>, ApdEidikiKatigoria?>>(131);
		builder.AddAttribute(132, "Class", "w-100");
		builder.AddAttribute(133, "FilterOperator", StringFilterOperator.Contains);
		builder.AddAttribute(134, "Data", ApdEidikesKatigories);
		builder.AddAttribute(135, "ValueField", "Key");
		builder.AddAttribute(136, "TextField", "Value");
		builder.AddAttribute(137, "Placeholder", "Επιλογή...");
		builder.AddAttribute(138, "Filterable", true);
		builder.AddAttribute(139, "ClearButton", true);
		builder.AddAttribute(140, "Enabled", IsFullView || IsCases_EapEnabled);
		builder.AddAttribute(141, "Value", Model.ApdEidikiKatigoria);
		builder.AddAttribute(142, "ValueChanged", EventCallback.Factory.Create<ApdEidikiKatigoria?>(this, value => Model.ApdEidikiKatigoria = value));
		builder.AddAttribute(143, "ValueExpression", (Expression<Func<ApdEidikiKatigoria?>>)(() => Model.ApdEidikiKatigoria));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(144, "div");
		builder.AddAttribute(145, "class", "col-md-3");
		builder.AddMarkupContent(146, "<label>Περιγραφή Εκτύπωσης</label>");
		// This combo gets no Enabled attribute, so the print description stays editable in both
		// views.
		builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(147);
		builder.AddAttribute(148, "Class", "w-100");
		builder.AddAttribute(149, "FilterOperator", StringFilterOperator.Contains);
		builder.AddAttribute(150, "Data", StoicheiaMisthodosiasEktyposis);
		builder.AddAttribute(151, "ValueField", "Key");
		builder.AddAttribute(152, "TextField", "Value");
		builder.AddAttribute(153, "Placeholder", "Επιλογή...");
		builder.AddAttribute(154, "Filterable", true);
		builder.AddAttribute(155, "ClearButton", true);
		builder.AddAttribute(156, "Value", Model.PerigrafiEktyposisId);
		builder.AddAttribute(157, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.PerigrafiEktyposisId = value));
		builder.AddAttribute(158, "ValueExpression", (Expression<Func<int?>>)(() => Model.PerigrafiEktyposisId));
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(159, "div");
		builder.AddAttribute(160, "class", "row col-12 form-group mb-2");

		builder.OpenElement(161, "div");
		builder.AddAttribute(162, "class", "col-md-6 form-group");
		builder.AddMarkupContent(163, "<label>Εξαιρείται απο τους Τύπους Υπολογισμού</label>");
		// Passing null for enabled makes AddSwitch add no Enabled attribute, so this switch is not
		// tied to IsFullView, unlike the switches passed IsFullView.
		AddSwitch(builder, 164, null, Model.EksaireitaiApoTousTypousYpologismou, value => Model.EksaireitaiApoTousTypousYpologismou = value, () => Model.EksaireitaiApoTousTypousYpologismou);
		builder.CloseElement();

		builder.OpenElement(165, "div");
		builder.AddAttribute(166, "class", "col-md-6 form-group");
		builder.OpenElement(167, "label");
		builder.AddMarkupContent(168, "Μείωση Ποσού με Εφαμοργή Αναλογίας Ημερών σε Απουσία ή Έναρξη-Λήξη μέσα στο μήνα <span id=\"infoToolTip\"><i class=\"far fa-question-circle\"></i></span>");
		AddInfoTooltip(builder, 169, "#infoToolTip", "Δεν χρησιμοποιείται αν έχετε επιλέξει Τύπο Υπολογισμού. Αν κάποιος ξεκινάει στις 15 και θέλουμε να είναι 15/30 ο μισθός πρέπει να ειναι Ενεργό.");
		builder.CloseElement();
		AddSwitch(builder, 170, IsFullView, Model.MeiosiPosouMeApousia, value => Model.MeiosiPosouMeApousia = value, () => Model.MeiosiPosouMeApousia);
		builder.CloseElement();

		builder.OpenElement(171, "div");
		builder.AddAttribute(172, "class", "col-md-6 form-group");
		builder.AddMarkupContent(173, "<label>Αναλογία σε Μειωμένο Ωράριο</label>");
		AddSwitch(builder, 174, IsFullView, Model.AnalogiaSeMeiomenoOrario, value => Model.AnalogiaSeMeiomenoOrario = value, () => Model.AnalogiaSeMeiomenoOrario);
		builder.CloseElement();

		builder.OpenElement(175, "div");
		builder.AddAttribute(176, "class", "col-md-6 form-group");
		builder.AddMarkupContent(177, "<label>Ρυθμίζεται το Ποσό στον Εργαζόμενο</label>");
		AddSwitch(builder, 178, IsFullView, Model.EpitrepetaiPosoAnaErgazomeno, value => Model.EpitrepetaiPosoAnaErgazomeno = value, () => Model.EpitrepetaiPosoAnaErgazomeno);
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(179, "div");
		builder.AddAttribute(180, "class", "row col-12 form-group mb-2");

		builder.OpenElement(181, "div");
		builder.AddAttribute(182, "class", "col-md-4 form-group");
		builder.AddMarkupContent(183, "<label>Επιτρέπεται Ποσοστό ανα Εργαζόμενο</label>");
		AddSwitch(builder, 184, IsFullView, Model.EpitrepetaiPosostoAnaErgazomeno, value => Model.EpitrepetaiPosostoAnaErgazomeno = value, () => Model.EpitrepetaiPosostoAnaErgazomeno);
		builder.CloseElement();

		builder.OpenElement(185, "div");
		builder.AddAttribute(186, "class", "col-md-4 form-group");
		builder.AddMarkupContent(187, "<label>Συμμετέχει στο Δώρο Πάσχα</label>");
		AddSwitch(builder, 188, IsFullView, Model.SymmetecheiStoDoroPascha, value => Model.SymmetecheiStoDoroPascha = value, () => Model.SymmetecheiStoDoroPascha);
		builder.CloseElement();

		builder.OpenElement(189, "div");
		builder.AddAttribute(190, "class", "col-md-4 form-group");
		builder.AddMarkupContent(191, "<label>Συμμετέχει στο Δώρο Χριστουγέννων</label>");
		AddSwitch(builder, 192, IsFullView, Model.SymmetecheiStoDoroChristougennon, value => Model.SymmetecheiStoDoroChristougennon = value, () => Model.SymmetecheiStoDoroChristougennon);
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(193, "div");
		builder.AddAttribute(194, "class", "row col-12 form-group mb-2");

		builder.OpenElement(195, "div");
		builder.AddAttribute(196, "class", "col-md-4 form-group");
		builder.AddMarkupContent(197, "<label>Συμμετέχει στο Επίδομα Αδείας</label>");
		AddSwitch(builder, 198, IsFullView, Model.SymmetecheiStoEpidomaAdeias, value => Model.SymmetecheiStoEpidomaAdeias = value, () => Model.SymmetecheiStoEpidomaAdeias);
		builder.CloseElement();

		builder.OpenElement(199, "div");
		builder.AddAttribute(200, "class", "col-md-4 form-group");
		builder.AddMarkupContent(201, "<label>Συμμετέχει στον Υπολογισμό Φόρου</label>");
		AddSwitch(builder, 202, IsFullView, Model.SymmetecheiStonYpologismoForou, value => Model.SymmetecheiStonYpologismoForou = value, () => Model.SymmetecheiStonYpologismoForou);
		builder.CloseElement();

		builder.OpenElement(203, "div");
		builder.AddAttribute(204, "class", "col-md-4 form-group");
		builder.AddMarkupContent(205, "<label>Συμμετέχει στον Υπολογισμό Απεργίας</label>");
		AddSwitch(builder, 206, IsFullView, Model.SymmetecheiStonYpologismoApergias, value => Model.SymmetecheiStonYpologismoApergias = value, () => Model.SymmetecheiStonYpologismoApergias);
		builder.CloseElement();

		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(207, "div");
		builder.AddAttribute(208, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
		builder.OpenComponent<EgButton>(209);
		// The label reads Αποθήκευση for a stored record and Δημιουργία otherwise; it changes
		// after a create returns a DTO with an Id above 0.
		builder.AddAttribute(210, "OnClickButton", EventCallback.Factory.Create(this, OnSaveStoicheioMisthodosiasIstorikoClicked));
		builder.AddAttribute(211, "ButtonText", Model.Id > 0 ? "Αποθήκευση" : "Δημιουργία");
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Adds a tooltip that opens on click of the element matched by targetSelector. The region
	/// keeps its inner sequence numbers 0 to 5 separate from the caller's.
	/// </summary>
	private static void AddInfoTooltip(RenderTreeBuilder builder, int sequence, string targetSelector, string text)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<TelerikTooltip>(0);
		builder.AddAttribute(1, "TargetSelector", targetSelector);
		builder.AddAttribute(2, "ShowOn", TooltipShowEvent.Click);
		builder.AddAttribute(3, "Width", "300px");
		builder.AddAttribute(4, "Position", TooltipPosition.Bottom);
		// The template ignores its context and always renders the fixed text, inserted as raw
		// markup inside a p element, so the text must be valid markup.
		builder.AddAttribute(5, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
		{
			tooltipBuilder.AddMarkupContent(0, "<p>" + text + "</p>");
		}));
		builder.CloseComponent();
		builder.CloseRegion();
	}

	private void AddSwitch(RenderTreeBuilder builder, int sequence, bool? enabled, bool value, Action<bool> valueChanged, Expression<Func<bool>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<TelerikSwitch<bool>>(0);
		builder.AddAttribute(1, "Class", "float-right");
		builder.AddAttribute(2, "OnLabel", "ΝΑΙ");
		builder.AddAttribute(3, "OffLabel", "ΟΧΙ");
		if (enabled.HasValue)
			builder.AddAttribute(4, "Enabled", enabled.Value);
		builder.AddAttribute(5, "Value", value);
		// Creating the callback with this as receiver makes the component re-render after each
		// toggle.
		builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
		builder.AddAttribute(7, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.CloseRegion();
	}
}
