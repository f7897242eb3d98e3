/*
 * Holds the form data for registering a user who arrives from an external login. Email, first
 * name, last name and person type are required. The address fields have length limits and Greek
 * labels name each field. Password fields are plain text properties with display hints, and the
 * date of birth is taken as raw text.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class ExternalRegisterViewModel
{
    /// <summary>
    /// Sets the person type to NaturalPerson, so a new form starts on the natural-person choice.
    /// </summary>
    public ExternalRegisterViewModel()
    {
        PersonType = PersonType.NaturalPerson;
    }

    [Required(ErrorMessage = "Το πεδίο Email είναι υποχρεωτικό")]
    [EmailAddress]
    [Display(Name = "Email")]
    public string Email { get; set; }

    [Display(Name = "Όνομα")]
    [Required(ErrorMessage = "Το πεδίο Όνομα είναι υποχρεωτικό")]
    public string FirstName { get; set; }

    [Display(Name = "Επώνυμο")]
    [Required(ErrorMessage = "Το πεδίο Επώνυμο είναι υποχρεωτικό")]
    public string LastName { get; set; }

    [Display(Name = "Επωνυμία (αν πρόκειται για νομικό πρόσωπο)")]
    public string Legalname { get; set; }

    /// <summary>
    /// Limits the country to four characters; the same pattern caps city at 200, zip at 10 and
    /// address at 800.
    /// </summary>
    [MaxLength(4)]
    [Display(Name = "Χώρα")]
    public string AddressCountry { get; set; }

    [MaxLength(200)]
    [Display(Name = "Πόλη")]
    public string AddressCity { get; set; }

    [MaxLength(10)]
    [Display(Name = "Τ.Κ.")]
    public string AddressZip { get; set; }

    [MaxLength(800)]
    [Display(Name = "Διεύθυνση")]
    public string Address { get; set; }

    [Display(Name = "Κιν. Τηλέφωνο")]
    public string MobilePhone { get; set; }

    [Display(Name = "ΑΦΜ")]
    public string Tin { get; set; }

    [Display(Name = "Τύπος προσώπου")]
    [Required(ErrorMessage = "Το πεδίο PersonType είναι υποχρεωτικό")]
    public PersonType PersonType { get; set; }

    [Display(Name = "Όνοµα πατρός")]
    public string FathersName { get; set; }

    [Display(Name = "Όνομα μητρός")]
    public string MothersName { get; set; }

    /// <summary>
    /// Kept as a string, so any parsing to a date is left to the code that reads it.
    /// </summary>
    [Display(Name = "Ημερομηνία γέννησης")]
    public string DateOfBirth { get; set; }

    public string OrganizationName { get; set; }

    /// <summary>
    /// DataType.Password is a rendering hint for a masked input. It does not add any validation
    /// rule.
    /// </summary>
    [DataType(DataType.Password)]
    [Display(Name = "Κωδικός Πρόσβασης")]
    public string Password { get; set; }

    [DataType(DataType.Password)]
    [Display(Name = "Επιβεβαίωση Κωδικού")]
    public string ConfirmPassword { get; set; }
}
