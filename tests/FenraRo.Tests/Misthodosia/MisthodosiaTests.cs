/*
 * Tests payroll rules. The registered Newtonsoft converters must pick the type of a calculation
 * form's data from its eidikiFormaYpologismou value. Net pay must split between the EAP payment
 * and the account by the fortnight chosen, and differently in the advances period.
 * EapArcheioValidator must report the one field each file recipient requires.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.JsonSerializers;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Validators;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.Tests.Prosopiko;
using Newtonsoft.Json;
using Xunit;

namespace FenraRo.Tests.Misthodosia;

public class MisthodosiaTests
{
    [Theory]
    [InlineData("\"Yperories\"", typeof(DedomenaFormasYpologismouYperoriasDto))]
    [InlineData("3", typeof(DedomenaFormasYpologismouImeromisthionDto))]
    [InlineData("\"FormaForou\"", typeof(DedomenaFormasYpologismouForou))]
    [InlineData("\"ExodaParastasis\"", typeof(DedomenaFormasExodonParastasis))]
    [InlineData("\"Astheneies\"", null)]
    public void Calculation_form_data_is_read_as_the_kind_it_names(string eidikiForma, Type expected)
    {
        // Registers the converters first; the deserialisation below relies on them to choose the
        // concrete type.
        HrJsonConverters.AddNewtonsoftJsonConverters();

        // The value may be a name in quotes or a number, as the 3 case shows; a kind with no
        // special data, such as Astheneies, leaves the property null.
        var stoicheio = JsonConvert.DeserializeObject<YpologismenoStoicheioMisthodosiasDto>(
            $"{{\"DedomenaEidikisFormasYpologismou\":{{\"eidikiFormaYpologismou\":{eidikiForma}}}}}");

        Assert.Equal(expected, stoicheio.DedomenaEidikisFormasYpologismou?.GetType());
    }

    [Theory]
    [InlineData(EapAbDekapenthimero.AKaiB15, 500.01, 500.00)]
    [InlineData(EapAbDekapenthimero.A15, 1000.01, 0)]
    [InlineData(EapAbDekapenthimero.B15, 0, 1000.01)]
    public void Net_pay_splits_between_the_eap_payment_and_the_account(EapAbDekapenthimero dekapenthimero, decimal eap, decimal logariasmos)
    {
        // With AKaiB15, 1000.01 splits into 500.01 and 500.00, the odd cent going to the EAP part;
        // A15 puts it all on EAP and B15 all on the account.
        Assert.Equal((eap, logariasmos), EapExtensions.CalculateEeapPliroteoAB(1, dekapenthimero, 1000.01m, 0));
    }

    [Fact]
    public void Payment_period_of_advances_pays_the_advance_and_leaves_the_rest()
    {
        // With 13 as the first argument and an advance of 300, EAP pays the 300 and the account
        // gets 1000 − 300 = 700; a default list DTO gives zeros.
        Assert.Equal((300m, 700m), EapExtensions.CalculateEeapPliroteoAB(13, EapAbDekapenthimero.AKaiB15, 1000m, 300m));
        Assert.Equal((0m, 0m), new YpologismosMisthodosiasErgazomenosListDto().CalculateEeapPliroteoAB());
    }

    [Theory]
    [InlineData(EapParaliptisArcheiou.Eap, "Περίοδος Πληρωμής")]
    [InlineData(EapParaliptisArcheiou.TrapezaEthnikiSEPA, "Τραπεζικός Λογαρισμός Εργοδότη")]
    public void Bank_file_needs_a_period_for_eap_and_an_account_for_banks(EapParaliptisArcheiou paraliptis, string missing)
    {
        // Year and month are given but neither a period nor a bank account, so only the field the
        // recipient requires should be reported.
        var result = new EapArcheioValidator(AppStateFake.For(AppRole.YpallilosGrafeiouMisthodosias))
            .Validate(new EapArcheioDto { EtosEap = 2025, MinasEap = 4, EapParaliptisArcheiou = paraliptis });

        // Assert.Single also fails if the validator reports more than one error.
        Assert.Equal(missing, Assert.Single(result.Errors).FormattedMessagePlaceholderValues["PropertyName"]);
    }
}
