using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Messages;

//DateCompareAttribute
[AttributeUsage(AttributeTargets.Property)]
public class DateCompareAttribute : ValidationAttribute
{
    private readonly string _dateToCompareFieldName;
    private readonly DateCompareTypes _dateComparisonType;
    private readonly string _errorMessage;

    //This fields flags to allow future dates
    private bool _allowFutureDates;

    /// <summary>
    /// dateToCompareFieldName must name a public property of the validated type that holds a
    /// DateTime; an empty nullable date on either side passes the comparison.
    /// </summary>
    public DateCompareAttribute(string dateToCompareFieldName,
        DateCompareTypes dateComparisonType, string errorMessage,
        bool allowFutureDates = false)
    {
        _dateToCompareFieldName = dateToCompareFieldName;
        _dateComparisonType = dateComparisonType;
        _errorMessage = errorMessage;
        _allowFutureDates = allowFutureDates;
    }

    protected override ValidationResult IsValid(object value, ValidationContext validationContext)
    {
        // An empty nullable date passes here; a Required attribute decides whether one is needed.
        if (value == null)
        {
            return ValidationResult.Success;
        }

        var dateToValidate = (DateTime)value;

        //Get the values of the other field we want to compare to
        var otherValue = validationContext
            .ObjectType
            .GetProperty(_dateToCompareFieldName)
            .GetValue(validationContext.ObjectInstance, null);

        //Make sure that date to validate is not future date
        if (!_allowFutureDates)
        {
            // The value is compared with local time, and DateTime comparison ignores Kind. A UTC
            // value can therefore pass or fail by the offset. On failure this returns its own
            // fixed message, not _errorMessage.
            if (dateToValidate > DateTime.Now)
            {
                return new ValidationResult("Δεν επιτέπονται μελλοντικές ημ/νίες.");
            }
        }

        // An empty other date leaves nothing to compare with.
        if (otherValue == null)
        {
            return ValidationResult.Success;
        }

        var dateToCompareValue = (DateTime)otherValue;

        bool error = false;

        //Now check the conditions
        switch (_dateComparisonType)
        {
            case DateCompareTypes.Equals:
                // Equals compares ticks, so the time of day must match too. For example, midnight
                // and 00:00:01 on the same day fail.
                if (!dateToValidate.Equals(dateToCompareValue))
                {
                    error = true;
                }

                break;

            case DateCompareTypes.GreaterThan:
                // A tie counts as failure here, because equal dates are not greater.
                if (DateTime.Compare(dateToValidate, dateToCompareValue) <= 0)
                {
                    error = true;
                }

                break;

            case DateCompareTypes.LessThan:
                if (DateTime.Compare(dateToValidate, dateToCompareValue) >= 0)
                {
                    error = true;
                }

                break;

            case DateCompareTypes.LessThanOrEquals:
                if (DateTime.Compare(dateToValidate, dateToCompareValue) > 0)
                {
                    error = true;
                }

                break;

            case DateCompareTypes.GreaterThanOrEquals:
                if (DateTime.Compare(dateToValidate, dateToCompareValue) < 0)
                {
                    error = true;
                }

                break;

            // A comparison type not listed here always passes.
            default:
                break;
        }

        return error ? new ValidationResult(_errorMessage) : ValidationResult.Success;
    }
}
