/*
 * Holds the data for self-registration, on top of the shared password and confirmation fields.
 * Email, first name and last name are required, and most other fields have maximum lengths.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.ViewModels.AccountViewModels;

public class RegisterViewModel : PasswordFields
{
    [Required(ErrorMessage = "Το πεδίο Email είναι υποχρεωτικό")]
    [EmailAddress]
    [Display(Name = "Email")]
    public string Email { get; set; }

    /// <summary>
    /// Required with a Greek message; the 250-character limit means a 251-character name fails.
    /// </summary>
    [Required(ErrorMessage = "Το πεδίο ΄Ονομα είναι υποχρεωτικό")]
    [MaxLength(250)]
    public string FirstName { get; set; }

    [Required(ErrorMessage = "Το πεδίο Επώνυμο είναι υποχρεωτικό")]
    [MaxLength(250)]
    public string LastName { get; set; }

    [MaxLength(14)]
    [Display(Name = "Αριθμός Τηλεφώνου")]
    public string PhoneNumber { get; set; }

    [MaxLength(10)]
    public string Tin { get; set; }

    [MaxLength(500)]
    public string FathersName { get; set; }

    [MaxLength(500)]
    public string MothersName { get; set; }

    /// <summary>
    /// Formats the date with the culture's short-date pattern "{0:d}". The format also applies when
    /// the field is edited.
    /// </summary>
    [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:d}")]
    public DateTime? DateOfBirth { get; set; }

    [MaxLength(10)]
    [Display(Name = "Αριθμός Δελτίου Ταυτότητας")]
    public string Adt { get; set; }
}
