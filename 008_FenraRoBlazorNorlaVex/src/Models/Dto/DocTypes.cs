/*
 * Two document categories with Greek display names, numbered from 1, so zero matches no member.
 */
using System.ComponentModel.DataAnnotations;
using System.Net.Http.Headers;
using FenraRo.Blazor.NorlaVex.Helpers;
using Microsoft.AspNetCore.Components.Forms;


namespace FenraRo.Blazor.NorlaVex.Models.Dto
{
    public enum DocTypes
    {
        [Display(Name = "Εικόνες")]
        Images = 1,
        [Display(Name = "Αρχεία")]
        Documents = 2
    }
}
