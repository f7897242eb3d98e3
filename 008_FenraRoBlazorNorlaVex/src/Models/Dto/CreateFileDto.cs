/*
 * Carries a single entity identifier string, declared non-nullable but null until set.
 */
using Microsoft.AspNetCore.Http;
using System;

namespace FenraRo.Blazor.NorlaVex.Models.Dto
{
    public class CreateFileDto 
    {
        public String EntityId { get; set; } = null!;

    }
}
