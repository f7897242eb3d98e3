using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities.DeclensionEngine;
using FenraRo.AnthropinoDynamiko.Utilities.DeclensionEngine.Models;
using Xunit;

namespace FenraRo.Tests.AnthropinoDynamiko;

public class NameDeclensionTests
{
    [Theory]
    [InlineData("Γιώργος", Fylo.Arsen, NameType.Onoma, "Γιώργου", "Γιώργο")]
    [InlineData("ΠΑΠΑΔΟΠΟΥΛΟΣ", Fylo.Arsen, NameType.Eponimo, "ΠΑΠΑΔΟΠΟΥΛΟΥ", "ΠΑΠΑΔΟΠΟΥΛΟ")]
    [InlineData("Γιάννης-Ηλίας", Fylo.Arsen, NameType.Onoma, "Γιάννη-Ηλία", "Γιάννη-Ηλία")]
    [InlineData("Μαρία", Fylo.Thily, NameType.Onoma, "Μαρίας", "Μαρία")]
    [InlineData("Παπαδοπούλου", Fylo.Thily, NameType.Eponimo, "Παπαδοπούλου", "Παπαδοπούλου")]
    [InlineData("Ελένη", Fylo.Ypsilotiko, NameType.Onoma, "Ελένης", "Ελένη")]
    [InlineData("Νικολάου", Fylo.Ypsilotiko, NameType.Eponimo, "Νικολάου", "Νικολάου")]
    public void Names_decline_by_gender_ending_and_kind(string name, Fylo fylo, NameType nameType, string genitive, string accusative)
    {
        var declension = NameDeclensionEngine.GetDeclension(name, fylo, nameType);
        Assert.Equal(genitive, declension.Genitive);
        Assert.Equal(accusative, declension.Accusative);
    }
}
