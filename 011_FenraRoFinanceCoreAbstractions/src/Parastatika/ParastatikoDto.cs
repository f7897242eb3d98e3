/*
 * Adds an Id to ParastatikoBaseDto, along with the Synalasomenos details copied as flat strings.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
	public class ParastatikoDto : ParastatikoBaseDto
	{
		public int Id { get; set; }
		public string SynalasomenosDoy { get; set; }
		public string SynalasomenosOnoma { get; set; }
		public string SynalasomenosEponimo { get; set; }
		public string SynalasomenosEponymia { get; set; }
		public string SynalasomenosEpaggelma { get; set; }
		public string SynalasomenosAfm { get; set; }
		public string SynalasomenosTelephone { get; set; }
		public string SynalasomenosFax { get; set; }
		public string SynalasomenosKodikos { get; set; }
		public string SynalasomenosOdos { get; set; }
		public string SynalasomenosPoli { get; set; }
		public string SynalasomenosTK { get; set; }
		public string SynalasomenosNumero { get; set; }

		/// <summary>
		/// This has the same type as the base Eggrafes but hides it, so the object carries two
		/// separate lists; the base type's view and this one share no lines.
		/// </summary>
		public IList<ProionParastatikouDto> Eggrafes { get; set; } = new List<ProionParastatikouDto>();
	}
}
