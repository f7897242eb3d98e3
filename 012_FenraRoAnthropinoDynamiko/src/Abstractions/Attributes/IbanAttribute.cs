/*
 * Validation attribute that accepts null and passes non-string values to the base check. Strings
 * get the IBAN mod-97 check: the value is upper-cased, spaces are stripped and the first four
 * characters move to the end. Letters then become two-digit numbers, and the remainder modulo 97
 * must be 1. On failure it stores a message under the 'Error' key of the context's Items and
 * returns an error tied to the member name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace FenraRo.AnthropinoDynamiko.Abstractions.Attributes;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
public class IbanAttribute : ValidationAttribute
{
    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
            
        if (value == null) return ValidationResult.Success;
        var bankAccount = value as string;
        if (bankAccount is null)
        {
            return base.IsValid(value, validationContext);
        }

        if (IsIBANValid(validationContext, bankAccount)) return ValidationResult.Success;

        validationContext.Items.Add("Error", "To ΙΒΑΝ δεν είναι σωστό.");

        // Passing the member name attaches the error to that property; without one, the result
        // carries no member list.
        var members = validationContext.MemberName != null
            ? new[] { validationContext.MemberName }
            : null;
        return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), members);
    }

    private bool IsIBANValid(ValidationContext validationContext, string bankAccount)
    {
        // Upper-casing comes first, so lower-case letters pass the first-character check and
        // convert like capitals.
        bankAccount = bankAccount.ToUpper();

        if (string.IsNullOrEmpty(bankAccount))
        {
            return false;
        }

        // Only checks the first character; later non-alphanumeric characters are rejected
        // below.
        if (Regex.IsMatch(bankAccount, @"^[A-Z0-9]"))
        {
            // Spaces are removed only after the first-character check, so a leading space fails.
            bankAccount = bankAccount.Replace(" ", string.Empty);
            if (bankAccount.Length < 4)
            {
                return false;
            }

            // Moves the first four characters to the end, so 'AB12XYZ' becomes 'XYZAB12'.
            string reformatedIban = bankAccount.Substring(4, bankAccount.Length - 4) + bankAccount.Substring(0, 4);

            int letterA = 65;
            StringBuilder ibanTranslatedValues = new StringBuilder();

            int translatedValue;
            foreach (var character in reformatedIban)
            {
                if (Char.IsLetter(character))
                {
                    // 'A' maps to 10 and 'Z' to 35, giving two digits per letter.
                    translatedValue = character - letterA + 10;
                }
                else
                {
                    if (character < '0' || character > '9') return false;
                    translatedValue = Int32.Parse(character.ToString());
                }

                ibanTranslatedValues.Append(translatedValue);
            }

            string numericIban = ibanTranslatedValues.ToString();
            // Taking the remainder digit by digit keeps the running value at most 96*10+9, so even
            // long numbers fit in an int.
            int ibanModulo = Int32.Parse(numericIban.Substring(0, 1));

            for (int i = 1; i < numericIban.Length; i++)
            {
                int subIban = Int32.Parse(numericIban.Substring(i, 1));
                ibanModulo *= 10;
                ibanModulo += subIban;
                ibanModulo %= 97;
            }

            return ibanModulo == 1;
        }

        return false;
    }

    public override bool RequiresValidationContext => true;
}
