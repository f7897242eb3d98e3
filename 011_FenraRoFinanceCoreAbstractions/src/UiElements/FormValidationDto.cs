/*
 * Validation result; Errors starts empty and IsValid is set separately.
 */
namespace FenraRo.Finance.Core.Abstractions.UiElements;

public class FormValidationDto
{
    public bool IsValid { get; set; }
    public List<string> Errors { get; set; } = new List<string>();
}
