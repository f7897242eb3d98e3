/*
 * An Id and Perigrafi pair for an EidosAxiografou, exposed as an IDto.
 */
using FenraRo.Core.Models;
using System.Text.Json.Serialization;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class EidosAxiografouDto : IDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
    }
}
