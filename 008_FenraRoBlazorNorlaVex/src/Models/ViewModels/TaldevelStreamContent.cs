/*
 * Pairs a stream body with the file name under which PostFiles sends it.
 */
using System;
using System.Net.Http;

namespace FenraRo.Blazor.NorlaVex.Models.ViewModels
{
    public class TaldevelStreamContent
    {
        public String FileName { get; set; } = null!;
        public StreamContent StreamContent { get; set; } = null!;
    }
}
