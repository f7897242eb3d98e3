/*
 * Tests finance rules in memory, with no server. The areas covered are receipt validation, length
 * limits enforced in request setters, totals computed by DTO properties, filter criteria turned
 * into query filters, message codes, reading a signed-in user from token claims, and the myDATA
 * invoice summary. Each test builds one object and checks one derived result.
 */
using System.Text.Json;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.FilterCriteria;
using FenraRo.Finance.Core.Abstractions.MetraEispraksis;
using FenraRo.Finance.Core.Abstractions.Messages;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.Core.Abstractions.Xristes;
using FenraRo.Finance.Revenue.Core.Models.Views;
using FenraRo.Finance.myDATA.Core;
using MyData.Core.AadeModels;
using Xunit;

namespace FenraRo.Tests.Finance;

public class FinanceRulesTests
{
    /// <summary>
    /// Fills every field the receipt validator asks for regardless of payment method, so the only
    /// errors left come from the fields tied to troposEispraxhs.
    /// </summary>
    private static ApodeixhEsodonDto ValidReceipt(short troposEispraxhs) => new()
    {
        SeiraId = 1, HmeromhniaEkdosis = new DateTime(2026, 3, 1), EidosApodeixhsID = 1, YpalilosID = 4,
        TroposEispraxhsID = troposEispraxhs, Aitiologia = "Τέλη"
    };

    // Cash (1) needs no instrument; a cheque (2) needs its kind, issuer and bank; a bank transfer (3) its account.
    [Theory]
    [InlineData(1, "")]
    [InlineData(2, "AxiografoEkdotis,AxiografoTrapezaID,EidosAxiografouID")]
    [InlineData(3, "TrapezikosLogariasmosId")]
    public void Receipt_requires_the_fields_of_its_payment_method(short troposEispraxhs, string missing)
    {
        var result = new ApodeixhEsodonDtoValidator().Validate(ValidReceipt(troposEispraxhs));

        // Property names are sorted and joined, so error order does not matter. No errors gives
        // the empty string, and a duplicate error would show its name twice.
        Assert.Equal(missing, string.Join(",", result.Errors.Select(e => e.PropertyName).OrderBy(x => x)));
    }

    [Fact]
    public void Receipt_without_series_or_reason_is_rejected()
    {
        var dto = ValidReceipt(1);
        dto.SeiraId = null;
        // An empty reason counts as missing, just like a null series.
        dto.Aitiologia = "";

        var errors = new ApodeixhEsodonDtoValidator().Validate(dto).Errors;

        Assert.Equal(new[] { "Aitiologia", "SeiraId" }, errors.Select(e => e.PropertyName).OrderBy(x => x));
    }

    [Fact]
    public void Receipt_request_refuses_an_overlong_dias_code()
    {
        var request = new CreateApodeixiEsodonRequest { DiasService = "ABCD" };

        // The setter itself throws, so the limit holds before any validation. Four characters are
        // kept, five are refused, and for DiasTxnId 51 are refused.
        Assert.Throws<ArgumentException>(() => request.DiasService = "ABCDE");
        Assert.Throws<ArgumentException>(() => request.DiasTxnId = new string('1', 51));
        // A refused set leaves the earlier value in place.
        Assert.Equal("ABCD", request.DiasService);
    }

    [Fact]
    public void Computed_totals_of_charges()
    {
        // 115 = YpoloipoKatharo 100 + Prosafksiseis 10 + Epivarinseis 5. 90 = SinolikoPoso 100 +
        // MetavolesPosouProsVevaiosi 20 − EisprakseisMiVevaiomenon 30.
        Assert.Equal(115m, new XrimatikosKatalogosEggrafhCanPayInfoDto { YpoloipoKatharo = 100, Prosafksiseis = 10, Epivarinseis = 5 }.SinolikoPosoProsEispraksi);
        Assert.Equal(90m, new XrimatikosKatalogosEggrafhSimpleDto { SinolikoPoso = 100, MetavolesPosouProsVevaiosi = 20, EisprakseisMiVevaiomenon = 30 }.SinolikoPosoProsBebaiosi);

        var xreosi = new XreoseisGiaEispraxhKatalogouDto
        {
            CurrentProsafksisi = 12, PrecalculatedProsafksisi = 5,
            EispraksiPosoPrecalculatedProsafxisis = 5, EispraxiPosoProsafxisisYperimerias = 3
        };
        // The current surcharge less its precalculated part: 12 − 5 = 7.
        Assert.Equal(7m, xreosi.CurrentProsafksisiYperimerias);
        // The two collected surcharge parts added: 5 + 3 = 8.
        Assert.Equal(8m, xreosi.EispraksiProsafksisiSynolo);
    }

    // Charge kinds 5 and 7 are instalments of a payment facility.
    [Theory]
    [InlineData(1, false)]
    [InlineData(5, true)]
    [InlineData(7, true)]
    public void Facility_instalments_are_told_by_their_kind(short eidosXreosis, bool isDiefkolinsi)
    {
        Assert.Equal(isDiefkolinsi, new XreoseisGiaEispraxhKatalogouDto { EidosXreosisID = eidosXreosis }.IsDiefkolinsi);
    }

    // The original total less the current total, a missing one counting as nothing.
    [Theory]
    [InlineData(50.0, 20.0, 30.0)]
    [InlineData(null, 20.0, -20.0)]
    [InlineData(null, null, 0.0)]
    public void Collected_amount_of_a_triplicate(double? arxiko, double? sinoliko, double expected)
    {
        // InlineData cannot hold decimal values, so the amounts arrive as double and are cast
        // here. For example, null and 20 give 0 − 20 = −20.
        var row = new TriplotipaForGrammatioSearchSp { ArxikoSinolikoPoso = (decimal?)arxiko, SinolikoPoso = (decimal?)sinoliko };

        Assert.Equal((decimal)expected, row.Eispraxthen);
    }

    [Fact]
    public void Boolean_filters_offer_all_only_when_asked()
    {
        var withAll = new KatastasiMetronEispraxhsListFilters().Oristikopoiimeno.DataMap!;
        var yesNo = new OikothenFilters().IsAtypoOikothen.DataMap!;

        // The list that offers "all" has a null key first, then 1 and 0. The yes/no list has only
        // 1 and 0.
        Assert.Equal(new object?[] { null, "1", "0" }, withAll.Select(x => x.Key));
        Assert.Equal(new object?[] { "1", "0" }, yesNo.Select(x => x.Key));
    }

    [Fact]
    public void Filter_criteria_become_query_filters_by_kind()
    {
        var list = new FilterCriteriaDto { Name = "Seira", DataMap = [new("3", "Α")], SelectedList = [3, 7] };
        var date = new FilterCriteriaDto { Name = "Apo", Type = "DateTime", SelectedDate = new DateTime(2026, 3, 1, 15, 30, 0) };
        var value = new FilterCriteriaDto { Name = "AA", Type = "int", Value = 12 };

        // A list filter joins the selected values with a bar, so 3 and 7 give 3|7.
        Assert.Equal("3|7", list.ToPropertyFilter().Filter);
        // The same list with nothing selected gives a null filter, not an empty string.
        Assert.Null(new FilterCriteriaDto { Name = "Seira", DataMap = [new("3", "Α")] }.ToPropertyFilter().Filter);
        // A date filter keeps only the date, so 15:30 is dropped.
        Assert.Equal("2026-03-01", date.ToPropertyFilter().Filter);
        Assert.Equal("12", value.ToPropertyFilter().Filter);
    }

    [Fact]
    public void Can_pay_messages_fall_back_to_unknown_error()
    {
        Assert.Equal(200, XkeCanPayInfoMessages.OK.GetErrorCode());
        // A tag with no known message falls back to code 500, while OK maps to 200.
        Assert.Equal(500, "NO_SUCH_TAG".GetErrorCode());
        Assert.Equal("Unknown error", XkeCanPayInfoMessages.UNKNOWN_ERROR.GetErrorDescription(new System.Globalization.CultureInfo("en-US")));
        // An empty culture name gives the Greek text, and en-US gives the English one.
        Assert.Equal("Άγνωστο Σφάλμα.", XkeCanPayInfoMessages.UNKNOWN_ERROR.GetErrorDescription(""));
    }

    [Theory]
    [InlineData("\"Tameias\"", "0", "Tameias", null)]
    [InlineData("[\"Tameias\",\"Admin\"]", "17", "Tameias,Admin", 17)]
    public void Signed_in_user_is_read_from_token_claims(string role, string ergazomenosId, string roles, int? expectedErgazomenos)
    {
        // With $$, the doubled braces interpolate and single braces stay literal JSON. The role is
        // spliced in raw, as one quoted string or as an array.
        var json = $$"""
            {"sub":"u1","email":"a@b.gr","name":"user","tin":"090000045","given_name":"Μαρία","family_name":"Παππά",
             "role":{{role}},"ergazomenosid":"{{ergazomenosId}}","organization_tin":"099999999","organizationid":"5","organization":"Δήμος"}
            """;

        var user = new AuthServerUserDto(JsonDocument.Parse(json));

        // FullName is the given name, a space, then the family name.
        Assert.Equal("Μαρία Παππά", user.FullName);
        // Both shapes of the role claim end up in the same Roles list, in claim order.
        Assert.Equal(roles, string.Join(",", user.Roles!));
        // An employee id of "0" is read as null, and "17" as 17.
        Assert.Equal(expectedErgazomenos, user.ErgazomenosId);
    }

    [Fact]
    public void Mydata_summary_adds_up_classifications_and_taxes()
    {
        // The Specified flags mark the optional values as set. Both lines use the same category
        // and type.
        IncomeClassificationType Income(decimal amount) => new() { classificationCategory = "category1_1", classificationType = "E3_561_001", classificationTypeSpecified = true, amount = amount };
        var invoice = new AadeBookInvoiceType
        {
            invoiceDetails =
            [
                new() { lineNumber = 1, netValue = 60, vatAmount = 14.4m, incomeClassification = [Income(60)], incomeClassificationSpecified = true },
                new() { lineNumber = 2, netValue = 40, vatAmount = 9.6m, incomeClassification = [Income(40)], incomeClassificationSpecified = true }
            ],
            taxesTotals =
            [
                new() { taxType = TaxTotalsType.TaxTypeEnum.withheld, taxCategory = 1, taxCategorySpecified = true, taxAmount = 20 },
                new() { taxType = TaxTotalsType.TaxTypeEnum.fees, taxCategory = 2, taxCategorySpecified = true, taxAmount = 5 }
            ],
            taxesTotalsSpecified = true
        };

        var summary = invoice.CalculateSummary().invoiceSummary;

        // The lines' classifications of 60 and 40 share category and type, so they merge into one
        // of 100.
        Assert.Equal(100m, Assert.Single(summary.incomeClassification).amount);
        Assert.Equal((100m, 24m, 20m, 5m), (summary.totalNetValue, summary.totalVatAmount, summary.totalWithheldAmount, summary.totalFeesAmount));
        // Gross = net 100 + VAT 24 − withheld 20 + fees 5 = 109, where the VAT is 14.4 + 9.6.
        Assert.Equal(109m, summary.totalGrossValue);
    }

    [Fact]
    public void Mydata_summary_takes_the_tax_amounts_of_the_rows()
    {
        var invoice = new AadeBookInvoiceType
        {
            invoiceDetails =
            [
                new() { lineNumber = 1, netValue = 100, vatAmount = 24, withheldAmount = 20, withheldAmountSpecified = true, withheldPercentCategory = 1, withheldPercentCategorySpecified = true }
            ]
        };

        // There is no taxesTotals here, so the withheld amount comes from the row's own
        // withheldAmount.
        var summary = invoice.CalculateSummary().invoiceSummary;

        // Gross = 100 + 24 − 20 = 104.
        Assert.Equal((20m, 104m), (summary.totalWithheldAmount, summary.totalGrossValue));
    }
}
