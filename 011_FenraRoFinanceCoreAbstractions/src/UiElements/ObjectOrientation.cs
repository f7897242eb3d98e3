/*
 * Layout direction; vertical is 0, so it is the default value.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.UiElements;

public enum ObjectOrientation
{
    vertical,
    horizontal
}
