/*
 * Carries one ErgazomenosId, a check date, and a flag with an optional EosImerominia; nothing here
 * ties the date to the flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class GetOriaErgazomenouRequest
    {
        public int ErgazomenosId { get; set; }
        public DateTime ImerominiaElegxouOrion { get; set; }
        public bool ElegxosOrionEosSygkekrimeniImeromninia { get; set; }
        public DateTime? EosImerominia { get; set; }
    }
}
