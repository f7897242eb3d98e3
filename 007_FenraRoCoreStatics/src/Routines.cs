/*
 * Turns a decimal amount into Greek words for a currency sum, and checks Greek tax numbers by
 * their check digit. GetMoneyVerbage builds its word tables on every call. It cuts the whole part
 * into billions, millions, thousands and units, and renders each group from a hundreds table plus
 * a 0–99 table. It then joins the groups with the sign, the currency and an optional cents phrase.
 * IsValidTinWithCountryCode takes off an optional two-letter prefix and passes the rest to
 * IsValidTin, which checks nine digits and a weighted mod-11 check digit only when the code is EL
 * or null.
 */
using System;
using System.Linq;

namespace FenraRo.Core.Statics {
	/// <summary>
	/// Both tax-number methods are extension methods on string, so this class has to stay static,
	/// non-generic and non-nested.
	/// </summary>
	public static class Routines {
		#region Function ToWord
		/// <summary>
		/// Μετατρέπει ποσό εισόδου (decimal) σε λεκτικό
		/// </summary>
		/// <param name="Amount"></param>
		/// <param name="isArsenikouGenousHLeksiMetaTonArithmo">true: Αρσενικού γένους ή λέξη μετά τον αριθμό, false: θηλυκού γένους ή λέξη πριν τον αριθμό </param>
		/// <param name="printPartAfterDecimalSeparator">false: δεν εκτυπώνει το κομμάτι μετά την υποδιαστολή</param>
		/// <param name="currencyPart">Το νόμισμα</param>
		/// <returns></returns>
		public static string GetMoneyVerbage(decimal Amount, bool isArsenikouGenousHLeksiMetaTonArithmo = true, bool printPartAfterDecimalSeparator = true, string currencyPart = "ευρώ") {
			// decimal.ToInt32 truncates toward zero and throws OverflowException outside the Int32
			// range. Array lookups can also throw, and every such failure ends in the catch, which
			// returns digits instead of words.
			try {
				//μεταβλητές που θα χρειαστούμε
				string Arnitiko = string.Empty;
				// Each part starts empty, so a group that is zero adds nothing but spaces to the
				// final concatenation.
				string Lepta = string.Empty;
				string kEumonada = string.Empty;
				string kXiliades = string.Empty;
				string kEkatommyria = string.Empty;
				string kDisekatommyria = string.Empty;

				// Whole-part groups (billions, millions, thousands, units), each later split into
				// a hundreds digit (the …Ekatontades values) and a 0–99 remainder (the …Ypoloipo
				// values).
				int Lepta1 = 0;
				int Xiliades1 = 0;
				int Ekatommyria1 = 0;
				int Dismyria1 = 0;
				int DisekatommyriaYpoloipo = 0;
				int MonadesYpoloipo = 0;
				int DisekatommyriaEkatontades = 0;
				int EkatommyriaEkatontades = 0;
				int MonadesEkatontades = 0;
				int XiliadesEkatontades = 0;
				int XiliadesYpoloipo = 0;
				int EkatommyriaYpoloipo = 0;
				// Only indexes 0–99 are filled below, so index 100 of both tables stays null;
				// callers index them with a remainder or with cents.
				string[] ekatontada = new string[101];
				string[] thilykoEkatontada = new string[101];

				//second part
				string[] diekatontada = new string[11] {
					"",
					"εκατόν",
					"διακόσια",
					"τριακόσια",
					"τετρακόσια",
					"πεντακόσια",
					"εξακόσια",
					"επτακόσια",
					"οκτακόσια",
					"εννιακόσια",
					null
				};
				// Feminine hundreds, used for the units group when the flag is false and for the
				// thousands group in every case.
				string[] thilykoDiekatontada = new string[11] {
					"",
					"εκατόν",
					"διακόσιες",
					"τριακόσιες",
					"τετρακόσιες",
					"πεντακόσιες",
					"εξακόσιες",
					"επτακόσιες",
					"οκτακόσιες",
					"εννιακόσιες",
					null
				};

				//first part
				ekatontada[00] = "";
				// Index 0 is empty so that a group whose remainder is zero adds no word, e.g. 300
				// gives "τριακόσια" plus an empty remainder.
				ekatontada[01] = "ένα";
				ekatontada[02] = "δύο";
				ekatontada[03] = "τρία";
				ekatontada[04] = "τέσσερα";
				ekatontada[05] = "πέντε";
				ekatontada[06] = "έξι";
				ekatontada[07] = "επτά";
				ekatontada[08] = "οκτώ";
				ekatontada[09] = "εννέα";
				ekatontada[10] = "δέκα";
				ekatontada[11] = "έντεκα";
				ekatontada[12] = "δώδεκα";
				ekatontada[13] = "δεκατρία";
				ekatontada[14] = "δεκατέσσερα";
				ekatontada[15] = "δεκαπέντε";
				ekatontada[16] = "δεκαέξι";
				ekatontada[17] = "δεκαεπτά";
				ekatontada[18] = "δεκαοκτώ";
				ekatontada[19] = "δεκαεννέα";
				ekatontada[20] = "είκοσι";
				ekatontada[21] = "εικοσιένα";
				ekatontada[22] = "εικοσιδύο";
				ekatontada[23] = "εικοσιτρία";
				ekatontada[24] = "εικοσιτέσσερα";
				ekatontada[25] = "εικοσιπέντε";
				ekatontada[26] = "εικοσιέξι";
				ekatontada[27] = "εικοσιεπτά";
				ekatontada[28] = "εικοσιοκτώ";
				ekatontada[29] = "εικοσιεννέα";
				ekatontada[30] = "τριάντα";
				ekatontada[31] = "τριανταένα";
				ekatontada[32] = "τριανταδύο";
				ekatontada[33] = "τριαντατρία";
				ekatontada[34] = "τριαντατέσσερα";
				ekatontada[35] = "τριανταπέντε";
				ekatontada[36] = "τριανταέξι";
				ekatontada[37] = "τριανταεπτά";
				ekatontada[38] = "τριανταοκτώ";
				ekatontada[39] = "τριανταεννέα";
				ekatontada[40] = "σαράντα";
				ekatontada[41] = "σαρανταένα";
				ekatontada[42] = "σαρανταδύο";
				ekatontada[43] = "σαραντατρία";
				ekatontada[44] = "σαραντατέσσερα";
				ekatontada[45] = "σαρανταπέντε";
				ekatontada[46] = "σαρανταέξι";
				ekatontada[47] = "σαρανταεπτά";
				ekatontada[48] = "σαρανταοκτώ";
				ekatontada[49] = "σαρανταεννέα";
				ekatontada[50] = "πενήντα";
				ekatontada[51] = "πενηνταένα";
				ekatontada[52] = "πενηνταδύο";
				ekatontada[53] = "πενηντατρία";
				ekatontada[54] = "πενηντατέσσερα";
				ekatontada[55] = "πενηνταπέντε";
				ekatontada[56] = "πενηνταέξι";
				ekatontada[57] = "πενηνταεπτά";
				ekatontada[58] = "πενηνταοκτώ";
				ekatontada[59] = "πενηνταεννέα";
				ekatontada[60] = "εξήντα";
				ekatontada[61] = "εξηνταένα";
				ekatontada[62] = "εξηνταδύο";
				ekatontada[63] = "εξηντατρία";
				ekatontada[64] = "εξηντατέσσερα";
				ekatontada[65] = "εξηνταπέντε";
				ekatontada[66] = "εξηνταέξι";
				ekatontada[67] = "εξηνταεπτά";
				ekatontada[68] = "εξηνταοκτώ";
				ekatontada[69] = "εξηνταεννέα";
				ekatontada[70] = "εβδομήντα";
				ekatontada[71] = "εβδομηνταένα";
				ekatontada[72] = "εβδομηνταδύο";
				ekatontada[73] = "εβδομηντατρία";
				ekatontada[74] = "εβδομηντατέσσερα";
				ekatontada[75] = "εβδομηνταπέντε";
				ekatontada[76] = "εβδομηνταέξι";
				ekatontada[77] = "εβδομηνταεπτά";
				ekatontada[78] = "εβδομηνταοκτώ";
				ekatontada[79] = "εβδομηνταεννέα";
				ekatontada[80] = "ογδόντα";
				ekatontada[81] = "ογδονταένα";
				ekatontada[82] = "ογδονταδύο";
				ekatontada[83] = "ογδοντατρία";
				ekatontada[84] = "ογδοντατέσσερα";
				ekatontada[85] = "ογδονταπέντε";
				ekatontada[86] = "ογδονταέξι";
				ekatontada[87] = "ογδονταεπτά";
				ekatontada[88] = "ογδονταοκτώ";
				ekatontada[89] = "ογδονταεννέα";
				ekatontada[90] = "εννενήντα";
				ekatontada[91] = "ενεννηνταένα";
				ekatontada[92] = "ενεννηνταδύο";
				ekatontada[93] = "ενεννηντατρία";
				ekatontada[94] = "ενεννηντατέσσερα";
				ekatontada[95] = "ενεννηνταπέντε";
				ekatontada[96] = "ενεννηνταέξι";
				ekatontada[97] = "ενεννηνταεπτά";
				ekatontada[98] = "ενεννηνταοκτώ";
				ekatontada[99] = "ενεννηνταεννέα";

				// Feminine 0–99 forms (μία, τρείς, τέσσερις and their compounds), picked for units
				// when the flag is false and always for thousands.
				thilykoEkatontada[00] = "";
				thilykoEkatontada[01] = "μία";
				thilykoEkatontada[02] = "δύο";
				thilykoEkatontada[03] = "τρείς";
				thilykoEkatontada[04] = "τέσσερις";
				thilykoEkatontada[05] = "πέντε";
				thilykoEkatontada[06] = "έξι";
				thilykoEkatontada[07] = "επτά";
				thilykoEkatontada[08] = "οκτώ";
				thilykoEkatontada[09] = "εννέα";
				thilykoEkatontada[10] = "δέκα";
				thilykoEkatontada[11] = "έντεκα";
				thilykoEkatontada[12] = "δώδεκα";
				thilykoEkatontada[13] = "δεκατρείς";
				thilykoEkatontada[14] = "δεκατέσσερις";
				thilykoEkatontada[15] = "δεκαπέντε";
				thilykoEkatontada[16] = "δεκαέξι";
				thilykoEkatontada[17] = "δεκαεπτά";
				thilykoEkatontada[18] = "δεκαοκτώ";
				thilykoEkatontada[19] = "δεκαεννέα";
				thilykoEkatontada[20] = "είκοσι";
				thilykoEkatontada[21] = "εικοσιμία";
				thilykoEkatontada[22] = "εικοσιδύο";
				thilykoEkatontada[23] = "εικοσιτρείς";
				thilykoEkatontada[24] = "εικοσιτέσσερις";
				thilykoEkatontada[25] = "εικοσιπέντε";
				thilykoEkatontada[26] = "εικοσιέξι";
				thilykoEkatontada[27] = "εικοσιεπτά";
				thilykoEkatontada[28] = "εικοσιοκτώ";
				thilykoEkatontada[29] = "εικοσιεννέα";
				thilykoEkatontada[30] = "τριάντα";
				thilykoEkatontada[31] = "τριανταμία";
				thilykoEkatontada[32] = "τριανταδύο";
				thilykoEkatontada[33] = "τριαντατρείς";
				thilykoEkatontada[34] = "τριαντατέσσερις";
				thilykoEkatontada[35] = "τριανταπέντε";
				thilykoEkatontada[36] = "τριανταέξι";
				thilykoEkatontada[37] = "τριανταεπτά";
				thilykoEkatontada[38] = "τριανταοκτώ";
				thilykoEkatontada[39] = "τριανταεννέα";
				thilykoEkatontada[40] = "σαράντα";
				thilykoEkatontada[41] = "σαρανταμία";
				thilykoEkatontada[42] = "σαρανταδύο";
				thilykoEkatontada[43] = "σαραντατρείς";
				thilykoEkatontada[44] = "σαραντατέσσερις";
				thilykoEkatontada[45] = "σαρανταπέντε";
				thilykoEkatontada[46] = "σαρανταέξι";
				thilykoEkatontada[47] = "σαρανταεπτά";
				thilykoEkatontada[48] = "σαρανταοκτώ";
				thilykoEkatontada[49] = "σαρανταεννέα";
				thilykoEkatontada[50] = "πενήντα";
				thilykoEkatontada[51] = "πενηνταμία";
				thilykoEkatontada[52] = "πενηνταδύο";
				thilykoEkatontada[53] = "πενηντατρείς";
				thilykoEkatontada[54] = "πενηντατέσσερις";
				thilykoEkatontada[55] = "πενηνταπέντε";
				thilykoEkatontada[56] = "πενηνταέξι";
				thilykoEkatontada[57] = "πενηνταεπτά";
				thilykoEkatontada[58] = "πενηνταοκτώ";
				thilykoEkatontada[59] = "πενηνταεννέα";
				thilykoEkatontada[60] = "εξήντα";
				thilykoEkatontada[61] = "εξηνταμία";
				thilykoEkatontada[62] = "εξηνταδύο";
				thilykoEkatontada[63] = "εξηντατρείς";
				thilykoEkatontada[64] = "εξηντατέσσερις";
				thilykoEkatontada[65] = "εξηνταπέντε";
				thilykoEkatontada[66] = "εξηνταέξι";
				thilykoEkatontada[67] = "εξηνταεπτά";
				thilykoEkatontada[68] = "εξηνταοκτώ";
				thilykoEkatontada[69] = "εξηνταεννέα";
				thilykoEkatontada[70] = "εβδομήντα";
				thilykoEkatontada[71] = "εβδομηνταμία";
				thilykoEkatontada[72] = "εβδομηνταδύο";
				thilykoEkatontada[73] = "εβδομηντατρείς";
				thilykoEkatontada[74] = "εβδομηντατέσσερις";
				thilykoEkatontada[75] = "εβδομηνταπέντε";
				thilykoEkatontada[76] = "εβδομηνταέξι";
				thilykoEkatontada[77] = "εβδομηνταεπτά";
				thilykoEkatontada[78] = "εβδομηνταοκτώ";
				thilykoEkatontada[79] = "εβδομηνταεννέα";
				thilykoEkatontada[80] = "ογδόντα";
				thilykoEkatontada[81] = "ογδονταμία";
				thilykoEkatontada[82] = "ογδονταδύο";
				thilykoEkatontada[83] = "ογδοντατρείς";
				thilykoEkatontada[84] = "ογδοντατέσσερις";
				thilykoEkatontada[85] = "ογδονταπέντε";
				thilykoEkatontada[86] = "ογδονταέξι";
				thilykoEkatontada[87] = "ογδονταεπτά";
				thilykoEkatontada[88] = "ογδονταοκτώ";
				thilykoEkatontada[89] = "ογδονταεννέα";
				thilykoEkatontada[90] = "εννενήντα";
				thilykoEkatontada[91] = "ενεννηνταμία";
				thilykoEkatontada[92] = "ενεννηνταδύο";
				thilykoEkatontada[93] = "ενεννηντατρείς";
				thilykoEkatontada[94] = "ενεννηντατέσσερις";
				thilykoEkatontada[95] = "ενεννηνταπέντε";
				thilykoEkatontada[96] = "ενεννηνταέξι";
				thilykoEkatontada[97] = "ενεννηνταεπτά";
				thilykoEkatontada[98] = "ενεννηνταοκτώ";
				thilykoEkatontada[99] = "ενεννηνταεννέα";

				// Zero returns at once with the currency only; no sign and no cents phrase are
				// possible here because the fractional part is zero too.
				if (Amount == 0) {
					return "μηδέν " + currencyPart;
				}
				// The sign is kept as a prefix and the amount is made positive, so all the group
				// arithmetic below works on a non-negative value.
				if (Amount < 0) {
					Amount = -Amount;
					Arnitiko = "μείον ";
				}

				// Cents are the fractional part times 100, rounded half-to-even by Math.Round on
				// decimal. For example, 12.345 gives 34.5, which rounds to 34. With the flag
				// false, the fraction is dropped and the whole part is truncated, not rounded.
				// When the flag is true, an amount whose whole part passes 2,147,483,647 makes
				// decimal.ToInt32 throw, which sends the call to the catch.
				if (printPartAfterDecimalSeparator) {
					//Λεπτά
					Lepta1 = (int)Math.Round(100 * (Amount - decimal.ToInt32(Amount)), 0);
					// "και" joins the cents to a whole part only when one exists. For 0.34 the
					// result is "ευρώ τριαντατέσσερα λεπτά", because the units group is blank and
					// the currency is still printed.
					if (Lepta1 > 0) {
						if (Amount >= 1) {
							if (Lepta1 == 1) {
								Lepta = "και ένα λεπτό";
							} else {
								Lepta = "και " + ekatontada[Lepta1] + " λεπτά";
							}
						} else {
							if (Lepta1 == 1) {
								Lepta = "ένα λεπτό";
							} else {
								Lepta = ekatontada[Lepta1] + " λεπτά";
							}
						}
					}
				}

				//Δις
				Dismyria1 = decimal.ToInt32(Amount / (decimal)Math.Pow(10, 9));

				//Εκατομμύρια
				Ekatommyria1 = decimal.ToInt32((decimal.ToInt32(Amount - Dismyria1 * (decimal)Math.Pow(10, 9))) / (decimal)Math.Pow(10, 6));

				//Χιλιάδες
				Xiliades1 = decimal.ToInt32((decimal.ToInt32(Amount - Dismyria1 * (decimal)Math.Pow(10, 9) - Ekatommyria1 * (decimal)Math.Pow(10, 6))) / (decimal)Math.Pow(10, 3));

				//Μονάδες
				int Eumonades = decimal.ToInt32(Amount - Dismyria1 * (decimal)Math.Pow(10, 9) - Ekatommyria1 * (decimal)Math.Pow(10, 6) - Xiliades1 * (decimal)Math.Pow(10, 3));

				// The groups were cut above by dividing by powers of ten and truncating. For
				// example, 1,234,567,891 gives billions 1, millions 234, thousands 567 and units
				// 891. Integer division then splits each group, so 234 becomes hundreds 2 and
				// remainder 34.
				DisekatommyriaEkatontades = decimal.ToInt32(Dismyria1 / 100);
				EkatommyriaEkatontades = decimal.ToInt32(Ekatommyria1 / 100);
				XiliadesEkatontades = decimal.ToInt32(Xiliades1 / 100);
				MonadesEkatontades = decimal.ToInt32(Eumonades / 100);
				MonadesYpoloipo = Eumonades - MonadesEkatontades * 100;
				XiliadesYpoloipo = Xiliades1 - XiliadesEkatontades * 100;
				EkatommyriaYpoloipo = Ekatommyria1 - EkatommyriaEkatontades * 100;
				DisekatommyriaYpoloipo = Dismyria1 - DisekatommyriaEkatontades * 100;

				// Exactly 100 needs its own word: the general path would take diekatontada[1]
				// "εκατόν" with an empty remainder, while 101 correctly reads "εκατόν ένα".
				if (Eumonades == 100) {
					kEumonada = "εκατό";
				} else {
					kEumonada = (isArsenikouGenousHLeksiMetaTonArithmo ? diekatontada[MonadesEkatontades] : thilykoDiekatontada[MonadesEkatontades]) + " " + (isArsenikouGenousHLeksiMetaTonArithmo ? ekatontada[MonadesYpoloipo] : thilykoEkatontada[MonadesYpoloipo]);
				}
				// One thousand is "χίλια", not "μία χιλιάδες". Any other count uses the feminine
				// tables whatever the flag says, e.g. 23,000 gives "εικοσιτρείς χιλιάδες".
				if (Xiliades1 == 1) {
					kXiliades = " χίλια";
				} else if (Xiliades1 == 100) {
					kXiliades = "εκατό χιλιάδες";
				} else if (Xiliades1 > 0) {
					kXiliades = thilykoDiekatontada[XiliadesEkatontades] + " " + thilykoEkatontada[XiliadesYpoloipo] + " χιλιάδες";
				}
				// Millions and billions always use the neuter-form tables and ignore the gender
				// flag. They have the same special cases for 1 (singular noun) and 100 (εκατό) as
				// thousands.
				if (Ekatommyria1 == 1) {
					kEkatommyria = "ένα εκατομμύριο";
				} else if (Ekatommyria1 == 100) {
					kEkatommyria = "εκατό εκατομύρια";
				} else if (Ekatommyria1 > 0) {
					kEkatommyria = diekatontada[EkatommyriaEkatontades] + " " + ekatontada[EkatommyriaYpoloipo] + " εκατομμύρια";
				}
				// A billions count above 999 reaches diekatontada at index 10 or beyond, which is
				// either null or out of range.
				if (Dismyria1 == 1) {
					kDisekatommyria = "ένα δισεκατομμύριο";
				} else if (Dismyria1 == 100) {
					kDisekatommyria = "εκατό δισεκατομμύρια";
				} else if (Dismyria1 > 0) {
					kDisekatommyria = diekatontada[DisekatommyriaEkatontades] + " " + ekatontada[DisekatommyriaYpoloipo] + " δισεκατομμύρια";
				}
				// Parts are joined from largest to smallest, then currency, then cents. Trim
				// removes only the spaces at the ends, so empty groups in the middle still leave
				// repeated spaces.
				return (Arnitiko + kDisekatommyria + " " + kEkatommyria + " " + kXiliades + " " + kEumonada + " " + currencyPart + " " + Lepta).Trim();
			} catch {
				return Amount.ToString().Trim();     //Gia na yparxei periptosi apotyxhmenhs metatroph enos i periptosh epistrefei idio noumero
			}
		}
		#endregion

		#region Function IsValidAFM
		/// <summary>
		/// Perform a basic check on the greek tax number (and its validity).
		/// </summary>
		/// <param name="tin">AFM tin - without the country code</param>
		/// <param name="countryCode">Pass a country code, EL for Greek</param>
		/// <param name="allowZeroVat">Ignores zeroVat...</param>
		/// <returns></returns>
		/// <exception cref="ArgumentException"></exception>
		public static bool IsValidTin(this string tin, string countryCode, bool allowZeroVat = false) {
			// Null or empty input is rejected before the country code is looked at, so even a
			// foreign number must not be empty.
			if (String.IsNullOrEmpty(tin)) {
				return false;
			}
			// An exact, untrimmed comparison with nine zeros: the all-zero number is refused
			// unless the caller allows it.
			if (!allowZeroVat && tin.Equals("000000000")) {
				return false;
			}
			// "GR" is treated as a caller error and throws instead of returning false. All code
			// comparisons here are ordinal and case-sensitive.
			if (countryCode != null && "GR".Equals(countryCode)) {
				throw new ArgumentException("Για τα ελληνικά ΑΦΜ ο κωδικός είναι EL, όχι GR!", "countryCode");
			}
			// Any other non-null code passes with no format check; only EL or a null code gets the
			// Greek validation.
			if (countryCode != null && !"EL".Equals(countryCode)) {
				return true;
			}
			if (tin.Trim().Length != 9) {
				return false;
			}

			long dummy;
			// long.TryParse accepts surrounding whitespace and a leading sign. The digit-only
			// check on the trimmed text then rejects signs, so surrounding spaces are the only
			// extra characters tolerated.
			if (!long.TryParse(tin, out dummy) || !tin.Trim().All(c => c >= '0' && c <= '9')) {
				return false; //Test Ψηφίων - Όλοι οι χαρακτήρες πρέπει να είναι ψηφία
			}

			string trimmedTin = tin.Trim();

			// The first eight digits are weighted 256, 128, …, 2 (2^(8−i)). For "123456783" the
			// sum is 256+256+192+128+80+48+28+16 = 1004. The largest possible sum, 9×510 = 4590,
			// fits easily in an int.
			int weightedSum = 0;
			for (byte i = 0; i <= 7; i++) {
				weightedSum = Convert.ToInt32(weightedSum + Math.Pow(2, 8 - i) * Int32.Parse(trimmedTin.Substring(i, 1)));
			}

			// The check digit is the sum mod 11, with a remainder of 10 mapped to 0. 1004 mod 11 =
			// 3 matches the ninth digit 3, so "123456783" is valid.
			float t = weightedSum % 11;
			int cs;
			if (t == 10) cs = 0;
			else cs = Convert.ToInt32(t);
			if (cs != Int32.Parse(trimmedTin.Substring(8, 1))) return false;
			return true;
		}

		/// <summary>
		/// Perform a basic check on the greek tax number (and its validity).
		/// </summary>
		/// <param name="tin">AFM tin - may start with a two letter country code, defaults to Greek (EL)</param>
		/// <param name="allowZeroVat">Ignores zeroVat...</param>
		/// <returns></returns>
		/// <exception cref="ArgumentException"></exception>
		public static bool IsValidTinWithCountryCode(this string tin, bool allowZeroVat = false) {
			if (string.IsNullOrEmpty(tin)) {
				return false;
			}

			// At least three characters are required, enough for a two-letter prefix plus one
			// digit; shorter input is false without further checks.
			if (tin.Length < 3) {
				return false;
			}

			// The code defaults to EL. Any first character that does not parse as a digit (a
			// letter, space or sign) makes the first two characters the country code and the rest
			// the number.
			var countryCode = "EL";
			var firstChar = tin.First();

			if (!int.TryParse(firstChar.ToString(), out var dummy)) {
				countryCode = tin.Substring(0, 2);
				tin = tin.Substring(2);
			}

			// "EL123456783" validates as Greek and returns true. "DE…" returns true with no check,
			// and a "GR…" prefix lets IsValidTin's ArgumentException reach the caller.
			return tin.IsValidTin(countryCode, allowZeroVat);
		}
		#endregion
	}
}
