/*
 * Extension method that turns an EapParaliptisArcheiou value into a bank BIC string, returning
 * null for Eap and for any value not listed.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public static class EapParaliptisArcheiouHelper
	{
		public static string GetEapParaliptisArcheiouBankBic(this EapParaliptisArcheiou eapParaliptisArcheiou)
        {
			string bankBic = "";
			switch (eapParaliptisArcheiou)
			{
				case EapParaliptisArcheiou.Eap:
					return null;
				case EapParaliptisArcheiou.TrapezaEthnikiSEPA:
					bankBic = "ETHNGRAA";
					break;
				case EapParaliptisArcheiou.TrapezaAlphaBankSEPA:
					bankBic = "CRBAGRAA";
					break;
				// Both Peiraios values fall through to one shared code.
				case EapParaliptisArcheiou.TrapezaPeiraiosPayall:
				case EapParaliptisArcheiou.TrapezaPeiraiosEPPS:
					bankBic = "PIRBGRAA";
					break;
				default:
					return null;
			}

			return bankBic;
		}
	}
}
