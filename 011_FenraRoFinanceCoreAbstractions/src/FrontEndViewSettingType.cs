/*
 * Front-end setting kinds numbered 1 to 3, declared in the global namespace.
 */
using System.ComponentModel.DataAnnotations;

public enum FrontEndViewSettingType
{
    ViewSettings = 1,
    GridSettings = 2,
    FilterSettings = 3
}
