/*
 * Reports for one family member whether active degrees exist, listing each as text paired with an
 * optional date.
 */
using System;
using System.Collections.Generic;

using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
	public class PtyxioTeknouMeEnergaPtyxiaDto
	{
		public int MelosId { get; set; }

		public bool HasEnergaPtyxia { get; set; }

		public List<Pair<string, DateTime?>> EnergaPtyxiaList { get; set; }
	}
}
