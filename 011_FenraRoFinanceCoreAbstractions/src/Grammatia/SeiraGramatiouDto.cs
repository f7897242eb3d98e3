/*
 * One Seira entry with Id and Perigrafi, plus an EinaiXeirografh flag where null differs from
 * false.
 */
namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class SeiraGramatiouDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        public bool? EinaiXeirografh { get; set; }
        public bool XrhsimopoieitaiApoKrathseis { get; set; }
    }
}
