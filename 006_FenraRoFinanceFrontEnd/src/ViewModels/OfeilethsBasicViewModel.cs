/*
 * Collects one flat set of identity, tax and address fields that forms can show and edit, and
 * checks it with a FluentValidation validator. The model is filled by copying from any of five DTO
 * types. Each DTO-taking constructor copies the same thirteen properties, and only the source
 * member names differ. The parameterless constructor leaves them all null.
 * OfeilethsBasicViewModelValidator then requires Kodikos, AFM and Eponymia to be filled.
 */
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Grammatia;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using FluentValidation;

namespace FenraRo.Finance.FrontEnd.ViewModels;

public class OfeilethsBasicViewModel
{
    /// <summary>
    /// Leaves every property null, for callers that set the properties themselves.
    /// </summary>
    public OfeilethsBasicViewModel()
    {

    }
    /// <summary>
    /// DOY and Epaggelma come from the description members DoyPerigrafi and EpaggelmaPerigrafi, and
    /// OfeilethsID comes from Id. A null DTO throws NullReferenceException, as in every mapping
    /// constructor here.
    /// </summary>
    public OfeilethsBasicViewModel(OfeilethsDto ofeilethsDto)
    {
        Eponymia = ofeilethsDto.Eponymia;
        AFM = ofeilethsDto.AFM;
        DOY = ofeilethsDto.DoyPerigrafi;
        Arithmos = ofeilethsDto.Arithmos;
        Epaggelma = ofeilethsDto.EpaggelmaPerigrafi;
        Eponymo = ofeilethsDto.Eponymo;
        Kodikos = ofeilethsDto.Kodikos;
        Odos = ofeilethsDto.Odos;
        OfeilethsID = ofeilethsDto.Id;
        Onoma = ofeilethsDto.Onoma;
        Poli = ofeilethsDto.Poli;
        TaxidromikosKodikos = ofeilethsDto.TaxidromikosKodikos;
        Tilefono = ofeilethsDto.Tilefono;
    }

    /// <summary>
    /// Maps the Ofeilethts-prefixed members of ApodeixhEsodonDto, with OfeilethsTK feeding
    /// TaxidromikosKodikos and OfeilethsId feeding OfeilethsID.
    /// </summary>
    public OfeilethsBasicViewModel(ApodeixhEsodonDto apodeixhDto)
    {
        Eponymia = apodeixhDto.OfeilethsEponymia;
        AFM = apodeixhDto.OfeilethsAFM;
        DOY = apodeixhDto.OfeilethsDOY;
        Arithmos = apodeixhDto.OfeilethsArithmos;
        Epaggelma = apodeixhDto.OfeilethsEpaggelma;
        Eponymo = apodeixhDto.OfeilethsEponymo;
        Kodikos = apodeixhDto.OfeilethsKodikos;
        Odos = apodeixhDto.OfeilethsOdos;
        OfeilethsID = apodeixhDto.OfeilethsId;
        Onoma = apodeixhDto.OfeilethsOnoma;
        Poli = apodeixhDto.OfeilethsPoli;
        TaxidromikosKodikos = apodeixhDto.OfeilethsTK;
        Tilefono = apodeixhDto.OfeilethsTilefono;
    }

    /// <summary>
    /// Same mapping as the ApodeixhEsodonDto constructor, member for member.
    /// </summary>
    public OfeilethsBasicViewModel(TriplotipoDto triplotipoDto)
    {
        Eponymia = triplotipoDto.OfeilethsEponymia;
        AFM = triplotipoDto.OfeilethsAFM;
        DOY = triplotipoDto.OfeilethsDOY;
        Arithmos = triplotipoDto.OfeilethsArithmos;
        Epaggelma = triplotipoDto.OfeilethsEpaggelma;
        Eponymo = triplotipoDto.OfeilethsEponymo;
        Kodikos = triplotipoDto.OfeilethsKodikos;
        Odos = triplotipoDto.OfeilethsOdos;
        OfeilethsID = triplotipoDto.OfeilethsId;
        Onoma = triplotipoDto.OfeilethsOnoma;
        Poli = triplotipoDto.OfeilethsPoli;
        TaxidromikosKodikos = triplotipoDto.OfeilethsTK;
        Tilefono = triplotipoDto.OfeilethsTilefono;
    }

    /// <summary>
    /// Arithmos comes from the member spelled OfelethsArithmos and the id from OfeilethsID, as
    /// GrammatioDto names them.
    /// </summary>
    public OfeilethsBasicViewModel(GrammatioDto dto)
    {
        Eponymia = dto.OfeilethsEponymia;
        AFM = dto.OfeilethsAFM;
        DOY = dto.OfeilethsDOY;
        Arithmos = dto.OfelethsArithmos;
        Epaggelma = dto.OfeilethsEpaggelma;
        Eponymo = dto.OfeilethsEponymo;
        Kodikos = dto.OfeilethsKodikos;
        Odos = dto.OfeilethsOdos;
        OfeilethsID = dto.OfeilethsID;
        Onoma = dto.OfeilethsOnoma;
        Poli = dto.OfeilethsPoli;
        TaxidromikosKodikos = dto.OfeilethsTK;
        Tilefono = dto.OfeilethsTilefono;
    }

    /// <summary>
    /// Here the source members carry no prefix and share the target names, except OfeilethsId, so
    /// the mapping goes one to one by name.
    /// </summary>
    public OfeilethsBasicViewModel(OikothenDto o)
    {
        AFM = o.AFM;
        Arithmos = o.Arithmos;
        DOY = o.DOY;
        Epaggelma = o.Epaggelma;
        Eponymia = o.Eponymia;
        Eponymo = o.Eponymo;
        Kodikos = o.Kodikos;
        Odos = o.Odos;
        OfeilethsID = o.OfeilethsId;
        Onoma = o.Onoma;
        Poli = o.Poli;
        TaxidromikosKodikos = o.TaxidromikosKodikos;
        Tilefono = o.Tilefono;
    }

    /// <summary>
    /// Nullable, so a model built with the parameterless constructor has no id until one is set.
    /// </summary>
    public long? OfeilethsID { get; set; }
    public string Kodikos { get; set; }
    public string AFM { get; set; }
    public string DOY { get; set; }
    public string Eponymia { get; set; }
    public string Eponymo { get; set; }
    public string Onoma { get; set; }
    public string Epaggelma { get; set; }
    public string Odos { get; set; }
    public string Arithmos { get; set; }
    public string Poli { get; set; }
    public string TaxidromikosKodikos { get; set; }
    public string Tilefono { get; set; }
}

public class OfeilethsBasicViewModelValidator : AbstractValidator<OfeilethsBasicViewModel>
{
    public OfeilethsBasicViewModelValidator()
    {
        // NotEmpty fails on null, empty and whitespace-only text, and each rule reports its own
        // Greek message naming the field.
        RuleFor(request => request.Kodikos).NotEmpty()
            .WithMessage("Πεδίο: Κωδικός | Σφάλμα: Το πεδίο είναι απαραίτητο.");
        RuleFor(request => request.AFM).NotEmpty()
            .WithMessage("Πεδίο: Α.Φ.Μ. | Σφάλμα: Το πεδίο είναι απαραίτητο.");
        RuleFor(request => request.Eponymia).NotEmpty()
            .WithMessage("Πεδίο: Επωνυμία | Σφάλμα: Το πεδίο είναι απαραίτητο.");
    }
}
