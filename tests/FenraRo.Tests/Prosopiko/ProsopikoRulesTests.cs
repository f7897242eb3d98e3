/*
 * Unit tests for staff rules: splitting service days into years, months and days, counting a
 * period's days, who may delete a leave request, splitting a request into net periods, weekly
 * shift minutes, picking an employee's schedule for a date, and the roster's weekly-hours
 * warnings. Each test builds its DTOs in memory and calls the extension methods or services
 * directly.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

public class ProsopikoRulesTests
{
    [Theory]
    [InlineData(400, 30, 1, 1, 10)]
    [InlineData(-400, 30, -1, -1, -10)]
    [InlineData(100, 0, 0, 0, 0)]
    public void Service_days_split_into_years_months_and_days(int imeres, int imeresMina, int eti, int mines, int meres)
    {
        // With 30 days a month, the first row expects 400 = 360 + 30 + 10, so a year counts as 360
        // days here. Negative days give negative parts, and a month length of 0 gives all zeros
        // instead of an error.
        Assert.Equal((eti, mines, meres), (imeres.TmimaEti(imeresMina), imeres.TmimaMines(imeresMina), imeres.TmimaImeres(imeresMina)));
    }

    [Fact]
    public void Service_period_counts_months_of_the_given_days()
    {
        Assert.Equal(55, new DateTime(2024, 1, 15).ApoEosSeImeres(new DateTime(2024, 3, 10), 30));
        // An end date before the start throws rather than returning a negative count.
        Assert.Throws<ArgumentException>(() => new DateTime(2024, 3, 10).ApoEosSeImeres(new DateTime(2024, 1, 15), 30));
    }

    [Theory]
    [InlineData(KatastasiAitisis.Nea, true)]
    [InlineData(KatastasiAitisis.Ektelesmeni, true)]
    [InlineData(KatastasiAitisis.Ekkremis, false)]
    public void Others_may_delete_only_new_or_executed_leave_requests(KatastasiAitisis katastasi, bool allowed)
    {
        var aitisi = new AitisiAdeiasDto { Id = 7, ErgazomenosId = 1, CreatorUserId = "u1", KatastasiAitisis = katastasi };
        var user = new AppUserFullInfoDto { Id = "u2", ErgazomenosId = 2, Role = AppRole.Ergazomenos };

        // The user is neither the creator (u1) nor the request's employee (1), so only the
        // request's state decides.
        Assert.Equal(allowed, aitisi.IsAllowedDelete(user));
        aitisi.ProtokolloAitisisArithmos = "123";
        // Once a protocol number is set, deletion is refused even for the creator acting as
        // Diacheiristis.
        Assert.False(aitisi.IsAllowedDelete(new AppUserFullInfoDto { Id = "u1", Role = AppRole.Diacheiristis }));
    }

    /// <summary>
    /// Builds a leave period starting on the given day of March 2025, of kind 3 with a per-year
    /// limit.
    /// </summary>
    private static AitisiAdeiasDiastimaDto Diastima(int apo, short diarkeia, bool anaklisi = false) =>
        new() { EidosAdeiasId = 3, EidosAdeiasTyposAdeias = TyposAdeias.OrioAnaEtos, Apo = new DateTime(2025, 3, apo), Diarkeia = diarkeia, Anaklisi = anaklisi };

    [Fact]
    public void The_net_periods_of_a_leave_request_keep_their_leave_kind()
    {
        var aitisi = new AitisiAdeiasDto { DiastimataAdeias = { Diastima(1, 9) } };

        Assert.Equal(TyposAdeias.OrioAnaEtos, aitisi.DiaspasiSeKatharaYpodiastimata().Single().EidosAdeiasTyposAdeias);
    }

    [Theory]
    [InlineData(4, "1-3|6-10")]
    [InlineData(1, "3-10")]
    [InlineData(9, "1-8")]
    public void A_partial_revocation_leaves_the_days_of_the_leave_around_it(int anaklisiApo, string ypoloipa)
    {
        var aitisi = new AitisiAdeiasDto { DiastimataAdeias = { Diastima(1, 9), Diastima(anaklisiApo, 1, anaklisi: true) } };

        // The revoked piece is cut out of the leave. A revocation on the first or last day leaves
        // a single remaining piece.
        Assert.Equal(ypoloipa, string.Join("|", aitisi.DiaspasiSeKatharaYpodiastimata().OrderBy(d => d.Apo).Select(d => $"{d.Apo.Day}-{d.GetEos().Day}")));
    }

    [Theory]
    [InlineData(ImeresEvdomadas.Kathimerines, 5)]
    [InlineData(ImeresEvdomadas.None, 0)]
    public void Shift_minutes_per_week_follow_its_days(ImeresEvdomadas imeres, int days)
    {
        // Kathimerines must count as five days, so 480 minutes a day gives 2400 a week.
        Assert.Equal(480 * days, new OrarioVardiaDto { ImeresEvdomadas = imeres, Lepta = 480 }.LeptaEvdomadiaios());
    }

    [Theory]
    [InlineData("2024-06-30", 1)]
    [InlineData("2024-07-01", 2)]
    [InlineData("2023-12-31", -1)]
    public void Employee_schedule_is_the_one_in_force_on_the_date_else_the_standard_one(string imerominia, int orarioId)
    {
        var oraria = new List<OrarioErgazomenouMeOrarioDetailDto>
        {
            new() { ErgazomenosId = 5, Apo = new DateTime(2024, 1, 1), Eos = new DateTime(2024, 6, 30), Orario = new OrarioDetailDto { Id = 1 } },
            new() { ErgazomenosId = 5, Apo = new DateTime(2024, 7, 1), Orario = new OrarioDetailDto { Id = 2 } },
        };

        // 30 June still falls in the first schedule, whose Eos is included. 1 July starts the
        // open-ended one. A date before both falls back to the standard schedule, whose Id is
        // expected to be -1.
        Assert.Equal(orarioId, oraria.GetOrarioOrDefault(DateTime.Parse(imerominia), 5, true).Id);
    }

    [Theory]
    [InlineData(30, "Νικολάου Μαρία: Οι Ώρες Εβδομάδας (30) είναι λιγότερες από τις αναμενόμενες (40)")]
    [InlineData(45, "Νικολάου Μαρία: Οι Ώρες Εβδομάδας (45) είναι περισσότερες από τις αναμενόμενες (40)")]
    [InlineData(40, "")]
    public void Roster_warns_of_weekly_hours_off_the_schedule(decimal ores, string warning)
    {
        var state = new VardiologioStateService();
        state.ErgazomenoiSubsetDictionary[1] = new ErgazomenosForVardiesDto { Id = 1, Eponimo = "Νικολάου", Onoma = "Μαρία" };
        state.ErgazomenoiOresEvdomadasDictionary[1] = ores;
        var validator = new VardiologioComplexValidator(state);
        // 2400 weekly minutes are 40 hours, the figure the warnings compare the employee's hours
        // with.
        validator.SetOrario(new OrarioDetailDto { LeptaEvdomadiaios = 2400 });

        // Hours equal to the expected ones give no warnings, so the joined text is empty.
        Assert.Equal(warning, string.Join("|", validator.GetWarnings()));
    }
}
