/*
 * Provides a fixed, in-memory table of Country records and a few queries over it. GetCountries
 * builds the whole table from scratch on every call. Greece is added first with Ordering -1, and
 * every other entry has Ordering 0. EUCountryCodes returns a list of two-letter codes, which
 * GetEUCountries and GetCountriesOutsideEU use to split the table by Alpha2Code. Each of the three
 * GetCountryFrom methods rebuilds the table, returns the first record whose chosen string property
 * matches the argument exactly, and throws a plain Exception when nothing matches. No state is
 * kept between calls, so the methods can be called in any order and any number of times.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Core.Statics
{

	/// <summary>
	/// Static holder with no fields. Every member recomputes its data, so each call returns new
	/// Country objects. A caller that edits or reorders a returned record or list does not change
	/// what later calls return.
	/// </summary>
	public static class DefaultCountries
	{
		/// <summary>
		/// Returns a new List of 250 Country records, one per Add call below, in insertion order:
		/// Greece first, then the others. In every entry Id and Alpha2Code hold the same two-letter
		/// string, so a lookup by either property finds the same record. The list is mutable and
		/// belongs to the caller. Nothing is cached, so each call allocates all 250 objects again,
		/// and every lookup method in this class pays that cost per call.
		/// </summary>
		public static List<Country> GetCountries()
		{
			// No initial capacity is given, so the list grows by doubling as the 250 items are
			// added. The order of the Add calls is exactly the order callers see.
			List<Country> countries = new List<Country>();

			// GREECE first-------------------------------------
			countries.Add(new Country { Id = "GR", Perigrafi = "Ελλάδα", Ordering = -1, Alpha2Code = "GR", Alpha3Code = "GRC", NumericCode = 300 });
			// then the rest of the world alphabetically------------------
			countries.Add(new Country { Id = "AF", Perigrafi = "Afghanistan", Ordering = 0, Alpha2Code = "AF", Alpha3Code = "AFG", NumericCode = 4 });
			countries.Add(new Country { Id = "AX", Perigrafi = "Åland Islands", Ordering = 0, Alpha2Code = "AX", Alpha3Code = "ALA", NumericCode = 248 });
			countries.Add(new Country { Id = "AL", Perigrafi = "Albania", Ordering = 0, Alpha2Code = "AL", Alpha3Code = "ALB", NumericCode = 8 });
			countries.Add(new Country { Id = "DZ", Perigrafi = "Algeria", Ordering = 0, Alpha2Code = "DZ", Alpha3Code = "DZA", NumericCode = 12 });
			countries.Add(new Country { Id = "AS", Perigrafi = "American Samoa", Ordering = 0, Alpha2Code = "AS", Alpha3Code = "ASM", NumericCode = 16 });
			countries.Add(new Country { Id = "AD", Perigrafi = "Andorra", Ordering = 0, Alpha2Code = "AD", Alpha3Code = "AND", NumericCode = 20 });
			countries.Add(new Country { Id = "AO", Perigrafi = "Angola", Ordering = 0, Alpha2Code = "AO", Alpha3Code = "AGO", NumericCode = 24 });
			countries.Add(new Country { Id = "AI", Perigrafi = "Anguilla", Ordering = 0, Alpha2Code = "AI", Alpha3Code = "AIA", NumericCode = 660 });
			countries.Add(new Country { Id = "AQ", Perigrafi = "Antarctica\u200A[a]", Ordering = 0, Alpha2Code = "AQ", Alpha3Code = "ATA", NumericCode = 10 });
			countries.Add(new Country { Id = "AG", Perigrafi = "Antigua and Barbuda", Ordering = 0, Alpha2Code = "AG", Alpha3Code = "ATG", NumericCode = 28 });
			countries.Add(new Country { Id = "AR", Perigrafi = "Argentina", Ordering = 0, Alpha2Code = "AR", Alpha3Code = "ARG", NumericCode = 32 });
			countries.Add(new Country { Id = "AM", Perigrafi = "Armenia", Ordering = 0, Alpha2Code = "AM", Alpha3Code = "ARM", NumericCode = 51 });
			countries.Add(new Country { Id = "AW", Perigrafi = "Aruba", Ordering = 0, Alpha2Code = "AW", Alpha3Code = "ABW", NumericCode = 533 });
			countries.Add(new Country { Id = "AU", Perigrafi = "Australia\u200A[b]", Ordering = 0, Alpha2Code = "AU", Alpha3Code = "AUS", NumericCode = 36 });
			countries.Add(new Country { Id = "AT", Perigrafi = "Austria", Ordering = 0, Alpha2Code = "AT", Alpha3Code = "AUT", NumericCode = 40 });
			countries.Add(new Country { Id = "AZ", Perigrafi = "Azerbaijan", Ordering = 0, Alpha2Code = "AZ", Alpha3Code = "AZE", NumericCode = 31 });
			countries.Add(new Country { Id = "BS", Perigrafi = "Bahamas (the)", Ordering = 0, Alpha2Code = "BS", Alpha3Code = "BHS", NumericCode = 44 });
			countries.Add(new Country { Id = "BH", Perigrafi = "Bahrain", Ordering = 0, Alpha2Code = "BH", Alpha3Code = "BHR", NumericCode = 48 });
			countries.Add(new Country { Id = "BD", Perigrafi = "Bangladesh", Ordering = 0, Alpha2Code = "BD", Alpha3Code = "BGD", NumericCode = 50 });
			countries.Add(new Country { Id = "BB", Perigrafi = "Barbados", Ordering = 0, Alpha2Code = "BB", Alpha3Code = "BRB", NumericCode = 52 });
			countries.Add(new Country { Id = "BY", Perigrafi = "Belarus", Ordering = 0, Alpha2Code = "BY", Alpha3Code = "BLR", NumericCode = 112 });
			countries.Add(new Country { Id = "BE", Perigrafi = "Belgium", Ordering = 0, Alpha2Code = "BE", Alpha3Code = "BEL", NumericCode = 56 });
			countries.Add(new Country { Id = "BZ", Perigrafi = "Belize", Ordering = 0, Alpha2Code = "BZ", Alpha3Code = "BLZ", NumericCode = 84 });
			countries.Add(new Country { Id = "BJ", Perigrafi = "Benin", Ordering = 0, Alpha2Code = "BJ", Alpha3Code = "BEN", NumericCode = 204 });
			countries.Add(new Country { Id = "BM", Perigrafi = "Bermuda", Ordering = 0, Alpha2Code = "BM", Alpha3Code = "BMU", NumericCode = 60 });
			countries.Add(new Country { Id = "BT", Perigrafi = "Bhutan", Ordering = 0, Alpha2Code = "BT", Alpha3Code = "BTN", NumericCode = 64 });
			countries.Add(new Country { Id = "BO", Perigrafi = "Bolivia (Plurinational State of)", Ordering = 0, Alpha2Code = "BO", Alpha3Code = "BOL", NumericCode = 68 });
			countries.Add(new Country { Id = "BQ", Perigrafi = "Bonaire", Ordering = 0, Alpha2Code = "BQ", Alpha3Code = "BES", NumericCode = 535 });
			countries.Add(new Country { Id = "BA", Perigrafi = "Bosnia and Herzegovina", Ordering = 0, Alpha2Code = "BA", Alpha3Code = "BIH", NumericCode = 70 });
			countries.Add(new Country { Id = "BW", Perigrafi = "Botswana", Ordering = 0, Alpha2Code = "BW", Alpha3Code = "BWA", NumericCode = 72 });
			countries.Add(new Country { Id = "BV", Perigrafi = "Bouvet Island", Ordering = 0, Alpha2Code = "BV", Alpha3Code = "BVT", NumericCode = 74 });
			countries.Add(new Country { Id = "BR", Perigrafi = "Brazil", Ordering = 0, Alpha2Code = "BR", Alpha3Code = "BRA", NumericCode = 76 });
			countries.Add(new Country { Id = "IO", Perigrafi = "British Indian Ocean Territory (the)", Ordering = 0, Alpha2Code = "IO", Alpha3Code = "IOT", NumericCode = 86 });
			countries.Add(new Country { Id = "BN", Perigrafi = "Brunei Darussalam\u200A[e]", Ordering = 0, Alpha2Code = "BN", Alpha3Code = "BRN", NumericCode = 96 });
			countries.Add(new Country { Id = "BG", Perigrafi = "Bulgaria", Ordering = 0, Alpha2Code = "BG", Alpha3Code = "BGR", NumericCode = 100 });
			countries.Add(new Country { Id = "BF", Perigrafi = "Burkina Faso", Ordering = 0, Alpha2Code = "BF", Alpha3Code = "BFA", NumericCode = 854 });
			countries.Add(new Country { Id = "BI", Perigrafi = "Burundi", Ordering = 0, Alpha2Code = "BI", Alpha3Code = "BDI", NumericCode = 108 });
			countries.Add(new Country { Id = "CV", Perigrafi = "Cabo Verde\u200A[f]", Ordering = 0, Alpha2Code = "CV", Alpha3Code = "CPV", NumericCode = 132 });
			countries.Add(new Country { Id = "KH", Perigrafi = "Cambodia", Ordering = 0, Alpha2Code = "KH", Alpha3Code = "KHM", NumericCode = 116 });
			countries.Add(new Country { Id = "CM", Perigrafi = "Cameroon", Ordering = 0, Alpha2Code = "CM", Alpha3Code = "CMR", NumericCode = 120 });
			countries.Add(new Country { Id = "CA", Perigrafi = "Canada", Ordering = 0, Alpha2Code = "CA", Alpha3Code = "CAN", NumericCode = 124 });
			countries.Add(new Country { Id = "KY", Perigrafi = "Cayman Islands (the)", Ordering = 0, Alpha2Code = "KY", Alpha3Code = "CYM", NumericCode = 136 });
			countries.Add(new Country { Id = "CF", Perigrafi = "Central African Republic (the)", Ordering = 0, Alpha2Code = "CF", Alpha3Code = "CAF", NumericCode = 140 });
			countries.Add(new Country { Id = "TD", Perigrafi = "Chad", Ordering = 0, Alpha2Code = "TD", Alpha3Code = "TCD", NumericCode = 148 });
			countries.Add(new Country { Id = "CL", Perigrafi = "Chile", Ordering = 0, Alpha2Code = "CL", Alpha3Code = "CHL", NumericCode = 152 });
			countries.Add(new Country { Id = "CN", Perigrafi = "China", Ordering = 0, Alpha2Code = "CN", Alpha3Code = "CHN", NumericCode = 156 });
			countries.Add(new Country { Id = "CX", Perigrafi = "Christmas Island", Ordering = 0, Alpha2Code = "CX", Alpha3Code = "CXR", NumericCode = 162 });
			countries.Add(new Country { Id = "CC", Perigrafi = "Cocos (Keeling) Islands (the)", Ordering = 0, Alpha2Code = "CC", Alpha3Code = "CCK", NumericCode = 166 });
			countries.Add(new Country { Id = "CO", Perigrafi = "Colombia", Ordering = 0, Alpha2Code = "CO", Alpha3Code = "COL", NumericCode = 170 });
			countries.Add(new Country { Id = "KM", Perigrafi = "Comoros (the)", Ordering = 0, Alpha2Code = "KM", Alpha3Code = "COM", NumericCode = 174 });
			countries.Add(new Country { Id = "CD", Perigrafi = "Congo (the Democratic Republic of the)", Ordering = 0, Alpha2Code = "CD", Alpha3Code = "COD", NumericCode = 180 });
			// This entry and the one above both begin with "Congo", but their full Perigrafi
			// strings differ. An exact-match lookup tells them apart, while a prefix or contains
			// search on "Congo" would hit both. Only the full string, with its hair space and
			// marker, matches this entry.
			countries.Add(new Country { Id = "CG", Perigrafi = "Congo (the)\u200A[g]", Ordering = 0, Alpha2Code = "CG", Alpha3Code = "COG", NumericCode = 178 });
			countries.Add(new Country { Id = "CK", Perigrafi = "Cook Islands (the)", Ordering = 0, Alpha2Code = "CK", Alpha3Code = "COK", NumericCode = 184 });
			countries.Add(new Country { Id = "CR", Perigrafi = "Costa Rica", Ordering = 0, Alpha2Code = "CR", Alpha3Code = "CRI", NumericCode = 188 });
			// Here the bracketed letter follows an ordinary space rather than the U+200A hair
			// space used in the other marked names. An exact Perigrafi lookup for this record must
			// use that ordinary space.
			countries.Add(new Country { Id = "CI", Perigrafi = "Côte d'Ivoire [h]", Ordering = 0, Alpha2Code = "CI", Alpha3Code = "CIV", NumericCode = 384 });
			countries.Add(new Country { Id = "HR", Perigrafi = "Croatia", Ordering = 0, Alpha2Code = "HR", Alpha3Code = "HRV", NumericCode = 191 });
			countries.Add(new Country { Id = "CU", Perigrafi = "Cuba", Ordering = 0, Alpha2Code = "CU", Alpha3Code = "CUB", NumericCode = 192 });
			countries.Add(new Country { Id = "CW", Perigrafi = "Curaçao", Ordering = 0, Alpha2Code = "CW", Alpha3Code = "CUW", NumericCode = 531 });
			countries.Add(new Country { Id = "CY", Perigrafi = "Cyprus", Ordering = 0, Alpha2Code = "CY", Alpha3Code = "CYP", NumericCode = 196 });
			countries.Add(new Country { Id = "CZ", Perigrafi = "Czechia\u200A[i]", Ordering = 0, Alpha2Code = "CZ", Alpha3Code = "CZE", NumericCode = 203 });
			countries.Add(new Country { Id = "DK", Perigrafi = "Denmark", Ordering = 0, Alpha2Code = "DK", Alpha3Code = "DNK", NumericCode = 208 });
			countries.Add(new Country { Id = "DJ", Perigrafi = "Djibouti", Ordering = 0, Alpha2Code = "DJ", Alpha3Code = "DJI", NumericCode = 262 });
			countries.Add(new Country { Id = "DM", Perigrafi = "Dominica", Ordering = 0, Alpha2Code = "DM", Alpha3Code = "DMA", NumericCode = 212 });
			countries.Add(new Country { Id = "DO", Perigrafi = "Dominican Republic (the)", Ordering = 0, Alpha2Code = "DO", Alpha3Code = "DOM", NumericCode = 214 });
			countries.Add(new Country { Id = "EC", Perigrafi = "Ecuador", Ordering = 0, Alpha2Code = "EC", Alpha3Code = "ECU", NumericCode = 218 });
			countries.Add(new Country { Id = "EG", Perigrafi = "Egypt", Ordering = 0, Alpha2Code = "EG", Alpha3Code = "EGY", NumericCode = 818 });
			countries.Add(new Country { Id = "SV", Perigrafi = "El Salvador", Ordering = 0, Alpha2Code = "SV", Alpha3Code = "SLV", NumericCode = 222 });
			countries.Add(new Country { Id = "GQ", Perigrafi = "Equatorial Guinea", Ordering = 0, Alpha2Code = "GQ", Alpha3Code = "GNQ", NumericCode = 226 });
			countries.Add(new Country { Id = "ER", Perigrafi = "Eritrea", Ordering = 0, Alpha2Code = "ER", Alpha3Code = "ERI", NumericCode = 232 });
			countries.Add(new Country { Id = "EE", Perigrafi = "Estonia", Ordering = 0, Alpha2Code = "EE", Alpha3Code = "EST", NumericCode = 233 });
			countries.Add(new Country { Id = "SZ", Perigrafi = "Eswatini\u200A[j]", Ordering = 0, Alpha2Code = "SZ", Alpha3Code = "SWZ", NumericCode = 748 });
			countries.Add(new Country { Id = "ET", Perigrafi = "Ethiopia", Ordering = 0, Alpha2Code = "ET", Alpha3Code = "ETH", NumericCode = 231 });
			// This Perigrafi holds two bracketed parts, and only the last is preceded by U+200A.
			// Both parts, and the space between them, must be present for GetCountryFromPerigrafi
			// to return FK.
			countries.Add(new Country { Id = "FK", Perigrafi = "Falkland Islands (the) [Malvinas]\u200A[k]", Ordering = 0, Alpha2Code = "FK", Alpha3Code = "FLK", NumericCode = 238 });
			countries.Add(new Country { Id = "FO", Perigrafi = "Faroe Islands (the)", Ordering = 0, Alpha2Code = "FO", Alpha3Code = "FRO", NumericCode = 234 });
			countries.Add(new Country { Id = "FJ", Perigrafi = "Fiji", Ordering = 0, Alpha2Code = "FJ", Alpha3Code = "FJI", NumericCode = 242 });
			countries.Add(new Country { Id = "FI", Perigrafi = "Finland", Ordering = 0, Alpha2Code = "FI", Alpha3Code = "FIN", NumericCode = 246 });
			countries.Add(new Country { Id = "FR", Perigrafi = "France\u200A[l]", Ordering = 0, Alpha2Code = "FR", Alpha3Code = "FRA", NumericCode = 250 });
			countries.Add(new Country { Id = "GF", Perigrafi = "French Guiana", Ordering = 0, Alpha2Code = "GF", Alpha3Code = "GUF", NumericCode = 254 });
			countries.Add(new Country { Id = "PF", Perigrafi = "French Polynesia", Ordering = 0, Alpha2Code = "PF", Alpha3Code = "PYF", NumericCode = 258 });
			countries.Add(new Country { Id = "TF", Perigrafi = "French Southern Territories (the)\u200A[m]", Ordering = 0, Alpha2Code = "TF", Alpha3Code = "ATF", NumericCode = 260 });
			countries.Add(new Country { Id = "GA", Perigrafi = "Gabon", Ordering = 0, Alpha2Code = "GA", Alpha3Code = "GAB", NumericCode = 266 });
			countries.Add(new Country { Id = "GM", Perigrafi = "Gambia (the)", Ordering = 0, Alpha2Code = "GM", Alpha3Code = "GMB", NumericCode = 270 });
			countries.Add(new Country { Id = "GE", Perigrafi = "Georgia", Ordering = 0, Alpha2Code = "GE", Alpha3Code = "GEO", NumericCode = 268 });
			countries.Add(new Country { Id = "DE", Perigrafi = "Germany", Ordering = 0, Alpha2Code = "DE", Alpha3Code = "DEU", NumericCode = 276 });
			countries.Add(new Country { Id = "GH", Perigrafi = "Ghana", Ordering = 0, Alpha2Code = "GH", Alpha3Code = "GHA", NumericCode = 288 });
			countries.Add(new Country { Id = "GI", Perigrafi = "Gibraltar", Ordering = 0, Alpha2Code = "GI", Alpha3Code = "GIB", NumericCode = 292 });
			countries.Add(new Country { Id = "GL", Perigrafi = "Greenland", Ordering = 0, Alpha2Code = "GL", Alpha3Code = "GRL", NumericCode = 304 });
			countries.Add(new Country { Id = "GD", Perigrafi = "Grenada", Ordering = 0, Alpha2Code = "GD", Alpha3Code = "GRD", NumericCode = 308 });
			countries.Add(new Country { Id = "GP", Perigrafi = "Guadeloupe", Ordering = 0, Alpha2Code = "GP", Alpha3Code = "GLP", NumericCode = 312 });
			countries.Add(new Country { Id = "GU", Perigrafi = "Guam", Ordering = 0, Alpha2Code = "GU", Alpha3Code = "GUM", NumericCode = 316 });
			countries.Add(new Country { Id = "GT", Perigrafi = "Guatemala", Ordering = 0, Alpha2Code = "GT", Alpha3Code = "GTM", NumericCode = 320 });
			countries.Add(new Country { Id = "GG", Perigrafi = "Guernsey", Ordering = 0, Alpha2Code = "GG", Alpha3Code = "GGY", NumericCode = 831 });
			countries.Add(new Country { Id = "GN", Perigrafi = "Guinea", Ordering = 0, Alpha2Code = "GN", Alpha3Code = "GIN", NumericCode = 324 });
			countries.Add(new Country { Id = "GW", Perigrafi = "Guinea-Bissau", Ordering = 0, Alpha2Code = "GW", Alpha3Code = "GNB", NumericCode = 624 });
			countries.Add(new Country { Id = "GY", Perigrafi = "Guyana", Ordering = 0, Alpha2Code = "GY", Alpha3Code = "GUY", NumericCode = 328 });
			countries.Add(new Country { Id = "HT", Perigrafi = "Haiti", Ordering = 0, Alpha2Code = "HT", Alpha3Code = "HTI", NumericCode = 332 });
			countries.Add(new Country { Id = "HM", Perigrafi = "Heard Island and McDonald Islands", Ordering = 0, Alpha2Code = "HM", Alpha3Code = "HMD", NumericCode = 334 });
			countries.Add(new Country { Id = "VA", Perigrafi = "Holy See (the)\u200A[n]", Ordering = 0, Alpha2Code = "VA", Alpha3Code = "VAT", NumericCode = 336 });
			countries.Add(new Country { Id = "HN", Perigrafi = "Honduras", Ordering = 0, Alpha2Code = "HN", Alpha3Code = "HND", NumericCode = 340 });
			countries.Add(new Country { Id = "HK", Perigrafi = "Hong Kong", Ordering = 0, Alpha2Code = "HK", Alpha3Code = "HKG", NumericCode = 344 });
			countries.Add(new Country { Id = "HU", Perigrafi = "Hungary", Ordering = 0, Alpha2Code = "HU", Alpha3Code = "HUN", NumericCode = 348 });
			countries.Add(new Country { Id = "IS", Perigrafi = "Iceland", Ordering = 0, Alpha2Code = "IS", Alpha3Code = "ISL", NumericCode = 352 });
			countries.Add(new Country { Id = "IN", Perigrafi = "India", Ordering = 0, Alpha2Code = "IN", Alpha3Code = "IND", NumericCode = 356 });
			countries.Add(new Country { Id = "ID", Perigrafi = "Indonesia", Ordering = 0, Alpha2Code = "ID", Alpha3Code = "IDN", NumericCode = 360 });
			countries.Add(new Country { Id = "IR", Perigrafi = "Iran (Islamic Republic of)", Ordering = 0, Alpha2Code = "IR", Alpha3Code = "IRN", NumericCode = 364 });
			countries.Add(new Country { Id = "IQ", Perigrafi = "Iraq", Ordering = 0, Alpha2Code = "IQ", Alpha3Code = "IRQ", NumericCode = 368 });
			countries.Add(new Country { Id = "IE", Perigrafi = "Ireland", Ordering = 0, Alpha2Code = "IE", Alpha3Code = "IRL", NumericCode = 372 });
			countries.Add(new Country { Id = "IM", Perigrafi = "Isle of Man", Ordering = 0, Alpha2Code = "IM", Alpha3Code = "IMN", NumericCode = 833 });
			countries.Add(new Country { Id = "IL", Perigrafi = "Israel", Ordering = 0, Alpha2Code = "IL", Alpha3Code = "ISR", NumericCode = 376 });
			countries.Add(new Country { Id = "IT", Perigrafi = "Italy", Ordering = 0, Alpha2Code = "IT", Alpha3Code = "ITA", NumericCode = 380 });
			countries.Add(new Country { Id = "JM", Perigrafi = "Jamaica", Ordering = 0, Alpha2Code = "JM", Alpha3Code = "JAM", NumericCode = 388 });
			countries.Add(new Country { Id = "JP", Perigrafi = "Japan", Ordering = 0, Alpha2Code = "JP", Alpha3Code = "JPN", NumericCode = 392 });
			countries.Add(new Country { Id = "JE", Perigrafi = "Jersey", Ordering = 0, Alpha2Code = "JE", Alpha3Code = "JEY", NumericCode = 832 });
			countries.Add(new Country { Id = "JO", Perigrafi = "Jordan", Ordering = 0, Alpha2Code = "JO", Alpha3Code = "JOR", NumericCode = 400 });
			countries.Add(new Country { Id = "KZ", Perigrafi = "Kazakhstan", Ordering = 0, Alpha2Code = "KZ", Alpha3Code = "KAZ", NumericCode = 398 });
			countries.Add(new Country { Id = "KE", Perigrafi = "Kenya", Ordering = 0, Alpha2Code = "KE", Alpha3Code = "KEN", NumericCode = 404 });
			countries.Add(new Country { Id = "KI", Perigrafi = "Kiribati", Ordering = 0, Alpha2Code = "KI", Alpha3Code = "KIR", NumericCode = 296 });
			countries.Add(new Country { Id = "KP", Perigrafi = "Korea (the Democratic People's Republic of)", Ordering = 0, Alpha2Code = "KP", Alpha3Code = "PRK", NumericCode = 408 });
			countries.Add(new Country { Id = "KR", Perigrafi = "Korea (the Republic of)", Ordering = 0, Alpha2Code = "KR", Alpha3Code = "KOR", NumericCode = 410 });
			countries.Add(new Country { Id = "KW", Perigrafi = "Kuwait", Ordering = 0, Alpha2Code = "KW", Alpha3Code = "KWT", NumericCode = 414 });
			countries.Add(new Country { Id = "KG", Perigrafi = "Kyrgyzstan", Ordering = 0, Alpha2Code = "KG", Alpha3Code = "KGZ", NumericCode = 417 });
			countries.Add(new Country { Id = "LA", Perigrafi = "Lao People's Democratic Republic", Ordering = 0, Alpha2Code = "LA", Alpha3Code = "LAO", NumericCode = 418 });
			countries.Add(new Country { Id = "LV", Perigrafi = "Latvia", Ordering = 0, Alpha2Code = "LV", Alpha3Code = "LVA", NumericCode = 428 });
			countries.Add(new Country { Id = "LB", Perigrafi = "Lebanon", Ordering = 0, Alpha2Code = "LB", Alpha3Code = "LBN", NumericCode = 422 });
			countries.Add(new Country { Id = "LS", Perigrafi = "Lesotho", Ordering = 0, Alpha2Code = "LS", Alpha3Code = "LSO", NumericCode = 426 });
			countries.Add(new Country { Id = "LR", Perigrafi = "Liberia", Ordering = 0, Alpha2Code = "LR", Alpha3Code = "LBR", NumericCode = 430 });
			countries.Add(new Country { Id = "LY", Perigrafi = "Libya", Ordering = 0, Alpha2Code = "LY", Alpha3Code = "LBY", NumericCode = 434 });
			countries.Add(new Country { Id = "LI", Perigrafi = "Liechtenstein", Ordering = 0, Alpha2Code = "LI", Alpha3Code = "LIE", NumericCode = 438 });
			countries.Add(new Country { Id = "LT", Perigrafi = "Lithuania", Ordering = 0, Alpha2Code = "LT", Alpha3Code = "LTU", NumericCode = 440 });
			countries.Add(new Country { Id = "LU", Perigrafi = "Luxembourg", Ordering = 0, Alpha2Code = "LU", Alpha3Code = "LUX", NumericCode = 442 });
			countries.Add(new Country { Id = "MO", Perigrafi = "Macao", Ordering = 0, Alpha2Code = "MO", Alpha3Code = "MAC", NumericCode = 446 });
			// List order comes from the position of the Add calls, not from a sort by Perigrafi.
			// This entry sits between Macao and Madagascar, so code that needs names in
			// alphabetical order must sort them itself.
			countries.Add(new Country { Id = "MK", Perigrafi = "North Macedonia", Ordering = 0, Alpha2Code = "MK", Alpha3Code = "MKD", NumericCode = 807 });
			countries.Add(new Country { Id = "MG", Perigrafi = "Madagascar", Ordering = 0, Alpha2Code = "MG", Alpha3Code = "MDG", NumericCode = 450 });
			countries.Add(new Country { Id = "MW", Perigrafi = "Malawi", Ordering = 0, Alpha2Code = "MW", Alpha3Code = "MWI", NumericCode = 454 });
			countries.Add(new Country { Id = "MY", Perigrafi = "Malaysia", Ordering = 0, Alpha2Code = "MY", Alpha3Code = "MYS", NumericCode = 458 });
			countries.Add(new Country { Id = "MV", Perigrafi = "Maldives", Ordering = 0, Alpha2Code = "MV", Alpha3Code = "MDV", NumericCode = 462 });
			countries.Add(new Country { Id = "ML", Perigrafi = "Mali", Ordering = 0, Alpha2Code = "ML", Alpha3Code = "MLI", NumericCode = 466 });
			countries.Add(new Country { Id = "MT", Perigrafi = "Malta", Ordering = 0, Alpha2Code = "MT", Alpha3Code = "MLT", NumericCode = 470 });
			countries.Add(new Country { Id = "MH", Perigrafi = "Marshall Islands (the)", Ordering = 0, Alpha2Code = "MH", Alpha3Code = "MHL", NumericCode = 584 });
			countries.Add(new Country { Id = "MQ", Perigrafi = "Martinique", Ordering = 0, Alpha2Code = "MQ", Alpha3Code = "MTQ", NumericCode = 474 });
			countries.Add(new Country { Id = "MR", Perigrafi = "Mauritania", Ordering = 0, Alpha2Code = "MR", Alpha3Code = "MRT", NumericCode = 478 });
			countries.Add(new Country { Id = "MU", Perigrafi = "Mauritius", Ordering = 0, Alpha2Code = "MU", Alpha3Code = "MUS", NumericCode = 480 });
			countries.Add(new Country { Id = "YT", Perigrafi = "Mayotte", Ordering = 0, Alpha2Code = "YT", Alpha3Code = "MYT", NumericCode = 175 });
			countries.Add(new Country { Id = "MX", Perigrafi = "Mexico", Ordering = 0, Alpha2Code = "MX", Alpha3Code = "MEX", NumericCode = 484 });
			countries.Add(new Country { Id = "FM", Perigrafi = "Micronesia (Federated States of)", Ordering = 0, Alpha2Code = "FM", Alpha3Code = "FSM", NumericCode = 583 });
			countries.Add(new Country { Id = "MD", Perigrafi = "Moldova (the Republic of)", Ordering = 0, Alpha2Code = "MD", Alpha3Code = "MDA", NumericCode = 498 });
			countries.Add(new Country { Id = "MC", Perigrafi = "Monaco", Ordering = 0, Alpha2Code = "MC", Alpha3Code = "MCO", NumericCode = 492 });
			countries.Add(new Country { Id = "MN", Perigrafi = "Mongolia", Ordering = 0, Alpha2Code = "MN", Alpha3Code = "MNG", NumericCode = 496 });
			countries.Add(new Country { Id = "ME", Perigrafi = "Montenegro", Ordering = 0, Alpha2Code = "ME", Alpha3Code = "MNE", NumericCode = 499 });
			countries.Add(new Country { Id = "MS", Perigrafi = "Montserrat", Ordering = 0, Alpha2Code = "MS", Alpha3Code = "MSR", NumericCode = 500 });
			countries.Add(new Country { Id = "MA", Perigrafi = "Morocco", Ordering = 0, Alpha2Code = "MA", Alpha3Code = "MAR", NumericCode = 504 });
			countries.Add(new Country { Id = "MZ", Perigrafi = "Mozambique", Ordering = 0, Alpha2Code = "MZ", Alpha3Code = "MOZ", NumericCode = 508 });
			countries.Add(new Country { Id = "MM", Perigrafi = "Myanmar\u200A[t]", Ordering = 0, Alpha2Code = "MM", Alpha3Code = "MMR", NumericCode = 104 });
			countries.Add(new Country { Id = "NA", Perigrafi = "Namibia", Ordering = 0, Alpha2Code = "NA", Alpha3Code = "NAM", NumericCode = 516 });
			countries.Add(new Country { Id = "NR", Perigrafi = "Nauru", Ordering = 0, Alpha2Code = "NR", Alpha3Code = "NRU", NumericCode = 520 });
			countries.Add(new Country { Id = "NP", Perigrafi = "Nepal", Ordering = 0, Alpha2Code = "NP", Alpha3Code = "NPL", NumericCode = 524 });
			// AN is handled like every other entry. It is not in EUCountryCodes, so it appears in
			// GetCountriesOutsideEU and never in GetEUCountries.
			countries.Add(new Country { Id = "AN", Perigrafi = "Netherlands Antilles", Ordering = 0, Alpha2Code = "AN", Alpha3Code = "ANT", NumericCode = 530 });
			countries.Add(new Country { Id = "NL", Perigrafi = "Netherlands (the)", Ordering = 0, Alpha2Code = "NL", Alpha3Code = "NLD", NumericCode = 528 });
			countries.Add(new Country { Id = "NC", Perigrafi = "New Caledonia", Ordering = 0, Alpha2Code = "NC", Alpha3Code = "NCL", NumericCode = 540 });
			countries.Add(new Country { Id = "NZ", Perigrafi = "New Zealand", Ordering = 0, Alpha2Code = "NZ", Alpha3Code = "NZL", NumericCode = 554 });
			countries.Add(new Country { Id = "NI", Perigrafi = "Nicaragua", Ordering = 0, Alpha2Code = "NI", Alpha3Code = "NIC", NumericCode = 558 });
			countries.Add(new Country { Id = "NE", Perigrafi = "Niger (the)", Ordering = 0, Alpha2Code = "NE", Alpha3Code = "NER", NumericCode = 562 });
			countries.Add(new Country { Id = "NG", Perigrafi = "Nigeria", Ordering = 0, Alpha2Code = "NG", Alpha3Code = "NGA", NumericCode = 566 });
			countries.Add(new Country { Id = "NU", Perigrafi = "Niue", Ordering = 0, Alpha2Code = "NU", Alpha3Code = "NIU", NumericCode = 570 });
			countries.Add(new Country { Id = "NF", Perigrafi = "Norfolk Island", Ordering = 0, Alpha2Code = "NF", Alpha3Code = "NFK", NumericCode = 574 });
			countries.Add(new Country { Id = "MP", Perigrafi = "Northern Mariana Islands (the)", Ordering = 0, Alpha2Code = "MP", Alpha3Code = "MNP", NumericCode = 580 });
			countries.Add(new Country { Id = "NO", Perigrafi = "Norway", Ordering = 0, Alpha2Code = "NO", Alpha3Code = "NOR", NumericCode = 578 });
			countries.Add(new Country { Id = "OM", Perigrafi = "Oman", Ordering = 0, Alpha2Code = "OM", Alpha3Code = "OMN", NumericCode = 512 });
			countries.Add(new Country { Id = "PK", Perigrafi = "Pakistan", Ordering = 0, Alpha2Code = "PK", Alpha3Code = "PAK", NumericCode = 586 });
			countries.Add(new Country { Id = "PW", Perigrafi = "Palau", Ordering = 0, Alpha2Code = "PW", Alpha3Code = "PLW", NumericCode = 585 });
			countries.Add(new Country { Id = "PS", Perigrafi = "Palestine, State of", Ordering = 0, Alpha2Code = "PS", Alpha3Code = "PSE", NumericCode = 275 });
			countries.Add(new Country { Id = "PA", Perigrafi = "Panama", Ordering = 0, Alpha2Code = "PA", Alpha3Code = "PAN", NumericCode = 591 });
			countries.Add(new Country { Id = "PG", Perigrafi = "Papua New Guinea", Ordering = 0, Alpha2Code = "PG", Alpha3Code = "PNG", NumericCode = 598 });
			countries.Add(new Country { Id = "PY", Perigrafi = "Paraguay", Ordering = 0, Alpha2Code = "PY", Alpha3Code = "PRY", NumericCode = 600 });
			countries.Add(new Country { Id = "PE", Perigrafi = "Peru", Ordering = 0, Alpha2Code = "PE", Alpha3Code = "PER", NumericCode = 604 });
			countries.Add(new Country { Id = "PH", Perigrafi = "Philippines (the)", Ordering = 0, Alpha2Code = "PH", Alpha3Code = "PHL", NumericCode = 608 });
			countries.Add(new Country { Id = "PN", Perigrafi = "Pitcairn\u200A[u]", Ordering = 0, Alpha2Code = "PN", Alpha3Code = "PCN", NumericCode = 612 });
			countries.Add(new Country { Id = "PL", Perigrafi = "Poland", Ordering = 0, Alpha2Code = "PL", Alpha3Code = "POL", NumericCode = 616 });
			countries.Add(new Country { Id = "PT", Perigrafi = "Portugal", Ordering = 0, Alpha2Code = "PT", Alpha3Code = "PRT", NumericCode = 620 });
			countries.Add(new Country { Id = "PR", Perigrafi = "Puerto Rico", Ordering = 0, Alpha2Code = "PR", Alpha3Code = "PRI", NumericCode = 630 });
			countries.Add(new Country { Id = "QA", Perigrafi = "Qatar", Ordering = 0, Alpha2Code = "QA", Alpha3Code = "QAT", NumericCode = 634 });
			countries.Add(new Country { Id = "RE", Perigrafi = "Réunion", Ordering = 0, Alpha2Code = "RE", Alpha3Code = "REU", NumericCode = 638 });
			countries.Add(new Country { Id = "RO", Perigrafi = "Romania", Ordering = 0, Alpha2Code = "RO", Alpha3Code = "ROU", NumericCode = 642 });
			countries.Add(new Country { Id = "RU", Perigrafi = "Russian Federation (the)\u200A[v]", Ordering = 0, Alpha2Code = "RU", Alpha3Code = "RUS", NumericCode = 643 });
			countries.Add(new Country { Id = "RW", Perigrafi = "Rwanda", Ordering = 0, Alpha2Code = "RW", Alpha3Code = "RWA", NumericCode = 646 });
			countries.Add(new Country { Id = "BL", Perigrafi = "Saint Barthélemy", Ordering = 0, Alpha2Code = "BL", Alpha3Code = "BLM", NumericCode = 652 });
			countries.Add(new Country { Id = "SH", Perigrafi = "Saint Helena", Ordering = 0, Alpha2Code = "SH", Alpha3Code = "SHN", NumericCode = 654 });
			countries.Add(new Country { Id = "KN", Perigrafi = "Saint Kitts and Nevis", Ordering = 0, Alpha2Code = "KN", Alpha3Code = "KNA", NumericCode = 659 });
			countries.Add(new Country { Id = "LC", Perigrafi = "Saint Lucia", Ordering = 0, Alpha2Code = "LC", Alpha3Code = "LCA", NumericCode = 662 });
			countries.Add(new Country { Id = "MF", Perigrafi = "Saint Martin (French part)", Ordering = 0, Alpha2Code = "MF", Alpha3Code = "MAF", NumericCode = 663 });
			countries.Add(new Country { Id = "PM", Perigrafi = "Saint Pierre and Miquelon", Ordering = 0, Alpha2Code = "PM", Alpha3Code = "SPM", NumericCode = 666 });
			countries.Add(new Country { Id = "VC", Perigrafi = "Saint Vincent and the Grenadines", Ordering = 0, Alpha2Code = "VC", Alpha3Code = "VCT", NumericCode = 670 });
			countries.Add(new Country { Id = "WS", Perigrafi = "Samoa", Ordering = 0, Alpha2Code = "WS", Alpha3Code = "WSM", NumericCode = 882 });
			countries.Add(new Country { Id = "SM", Perigrafi = "San Marino", Ordering = 0, Alpha2Code = "SM", Alpha3Code = "SMR", NumericCode = 674 });
			countries.Add(new Country { Id = "ST", Perigrafi = "Sao Tome and Principe", Ordering = 0, Alpha2Code = "ST", Alpha3Code = "STP", NumericCode = 678 });
			countries.Add(new Country { Id = "SA", Perigrafi = "Saudi Arabia", Ordering = 0, Alpha2Code = "SA", Alpha3Code = "SAU", NumericCode = 682 });
			countries.Add(new Country { Id = "SN", Perigrafi = "Senegal", Ordering = 0, Alpha2Code = "SN", Alpha3Code = "SEN", NumericCode = 686 });
			countries.Add(new Country { Id = "RS", Perigrafi = "Serbia", Ordering = 0, Alpha2Code = "RS", Alpha3Code = "SRB", NumericCode = 688 });
			countries.Add(new Country { Id = "SC", Perigrafi = "Seychelles", Ordering = 0, Alpha2Code = "SC", Alpha3Code = "SYC", NumericCode = 690 });
			countries.Add(new Country { Id = "SL", Perigrafi = "Sierra Leone", Ordering = 0, Alpha2Code = "SL", Alpha3Code = "SLE", NumericCode = 694 });
			countries.Add(new Country { Id = "SG", Perigrafi = "Singapore", Ordering = 0, Alpha2Code = "SG", Alpha3Code = "SGP", NumericCode = 702 });
			countries.Add(new Country { Id = "SX", Perigrafi = "Sint Maarten (Dutch part)", Ordering = 0, Alpha2Code = "SX", Alpha3Code = "SXM", NumericCode = 534 });
			countries.Add(new Country { Id = "SK", Perigrafi = "Slovakia", Ordering = 0, Alpha2Code = "SK", Alpha3Code = "SVK", NumericCode = 703 });
			countries.Add(new Country { Id = "SI", Perigrafi = "Slovenia", Ordering = 0, Alpha2Code = "SI", Alpha3Code = "SVN", NumericCode = 705 });
			countries.Add(new Country { Id = "SB", Perigrafi = "Solomon Islands", Ordering = 0, Alpha2Code = "SB", Alpha3Code = "SLB", NumericCode = 90 });
			countries.Add(new Country { Id = "SO", Perigrafi = "Somalia", Ordering = 0, Alpha2Code = "SO", Alpha3Code = "SOM", NumericCode = 706 });
			countries.Add(new Country { Id = "ZA", Perigrafi = "South Africa", Ordering = 0, Alpha2Code = "ZA", Alpha3Code = "ZAF", NumericCode = 710 });
			countries.Add(new Country { Id = "GS", Perigrafi = "South Georgia and the South Sandwich Islands", Ordering = 0, Alpha2Code = "GS", Alpha3Code = "SGS", NumericCode = 239 });
			countries.Add(new Country { Id = "SS", Perigrafi = "South Sudan", Ordering = 0, Alpha2Code = "SS", Alpha3Code = "SSD", NumericCode = 728 });
			countries.Add(new Country { Id = "ES", Perigrafi = "Spain", Ordering = 0, Alpha2Code = "ES", Alpha3Code = "ESP", NumericCode = 724 });
			countries.Add(new Country { Id = "LK", Perigrafi = "Sri Lanka", Ordering = 0, Alpha2Code = "LK", Alpha3Code = "LKA", NumericCode = 144 });
			countries.Add(new Country { Id = "SD", Perigrafi = "Sudan (the)", Ordering = 0, Alpha2Code = "SD", Alpha3Code = "SDN", NumericCode = 729 });
			countries.Add(new Country { Id = "SR", Perigrafi = "Suriname", Ordering = 0, Alpha2Code = "SR", Alpha3Code = "SUR", NumericCode = 740 });
			countries.Add(new Country { Id = "SJ", Perigrafi = "Svalbard", Ordering = 0, Alpha2Code = "SJ", Alpha3Code = "SJM", NumericCode = 744 });
			countries.Add(new Country { Id = "SE", Perigrafi = "Sweden", Ordering = 0, Alpha2Code = "SE", Alpha3Code = "SWE", NumericCode = 752 });
			countries.Add(new Country { Id = "CH", Perigrafi = "Switzerland", Ordering = 0, Alpha2Code = "CH", Alpha3Code = "CHE", NumericCode = 756 });
			countries.Add(new Country { Id = "SY", Perigrafi = "Syrian Arab Republic (the)\u200A[x]", Ordering = 0, Alpha2Code = "SY", Alpha3Code = "SYR", NumericCode = 760 });
			countries.Add(new Country { Id = "TW", Perigrafi = "Taiwan (Province of China)\u200A[y]", Ordering = 0, Alpha2Code = "TW", Alpha3Code = "TWN", NumericCode = 158 });
			countries.Add(new Country { Id = "TJ", Perigrafi = "Tajikistan", Ordering = 0, Alpha2Code = "TJ", Alpha3Code = "TJK", NumericCode = 762 });
			countries.Add(new Country { Id = "TZ", Perigrafi = "Tanzania, the United Republic of", Ordering = 0, Alpha2Code = "TZ", Alpha3Code = "TZA", NumericCode = 834 });
			countries.Add(new Country { Id = "TH", Perigrafi = "Thailand", Ordering = 0, Alpha2Code = "TH", Alpha3Code = "THA", NumericCode = 764 });
			countries.Add(new Country { Id = "TL", Perigrafi = "Timor-Leste\u200A[aa]", Ordering = 0, Alpha2Code = "TL", Alpha3Code = "TLS", NumericCode = 626 });
			countries.Add(new Country { Id = "TG", Perigrafi = "Togo", Ordering = 0, Alpha2Code = "TG", Alpha3Code = "TGO", NumericCode = 768 });
			countries.Add(new Country { Id = "TK", Perigrafi = "Tokelau", Ordering = 0, Alpha2Code = "TK", Alpha3Code = "TKL", NumericCode = 772 });
			countries.Add(new Country { Id = "TO", Perigrafi = "Tonga", Ordering = 0, Alpha2Code = "TO", Alpha3Code = "TON", NumericCode = 776 });
			countries.Add(new Country { Id = "TT", Perigrafi = "Trinidad and Tobago", Ordering = 0, Alpha2Code = "TT", Alpha3Code = "TTO", NumericCode = 780 });
			countries.Add(new Country { Id = "TN", Perigrafi = "Tunisia", Ordering = 0, Alpha2Code = "TN", Alpha3Code = "TUN", NumericCode = 788 });
			countries.Add(new Country { Id = "TR", Perigrafi = "Turkey", Ordering = 0, Alpha2Code = "TR", Alpha3Code = "TUR", NumericCode = 792 });
			countries.Add(new Country { Id = "TM", Perigrafi = "Turkmenistan", Ordering = 0, Alpha2Code = "TM", Alpha3Code = "TKM", NumericCode = 795 });
			countries.Add(new Country { Id = "TC", Perigrafi = "Turks and Caicos Islands (the)", Ordering = 0, Alpha2Code = "TC", Alpha3Code = "TCA", NumericCode = 796 });
			countries.Add(new Country { Id = "TV", Perigrafi = "Tuvalu", Ordering = 0, Alpha2Code = "TV", Alpha3Code = "TUV", NumericCode = 798 });
			countries.Add(new Country { Id = "UG", Perigrafi = "Uganda", Ordering = 0, Alpha2Code = "UG", Alpha3Code = "UGA", NumericCode = 800 });
			countries.Add(new Country { Id = "UA", Perigrafi = "Ukraine", Ordering = 0, Alpha2Code = "UA", Alpha3Code = "UKR", NumericCode = 804 });
			countries.Add(new Country { Id = "AE", Perigrafi = "United Arab Emirates (the)", Ordering = 0, Alpha2Code = "AE", Alpha3Code = "ARE", NumericCode = 784 });
			countries.Add(new Country { Id = "GB", Perigrafi = "United Kingdom of Great Britain and Northern Ireland (the)", Ordering = 0, Alpha2Code = "GB", Alpha3Code = "GBR", NumericCode = 826 });
			countries.Add(new Country { Id = "UM", Perigrafi = "United States Minor Outlying Islands (the)\u200A[ac]", Ordering = 0, Alpha2Code = "UM", Alpha3Code = "UMI", NumericCode = 581 });
			countries.Add(new Country { Id = "US", Perigrafi = "United States of America (the)", Ordering = 0, Alpha2Code = "US", Alpha3Code = "USA", NumericCode = 840 });
			countries.Add(new Country { Id = "UY", Perigrafi = "Uruguay", Ordering = 0, Alpha2Code = "UY", Alpha3Code = "URY", NumericCode = 858 });
			countries.Add(new Country { Id = "UZ", Perigrafi = "Uzbekistan", Ordering = 0, Alpha2Code = "UZ", Alpha3Code = "UZB", NumericCode = 860 });
			countries.Add(new Country { Id = "VU", Perigrafi = "Vanuatu", Ordering = 0, Alpha2Code = "VU", Alpha3Code = "VUT", NumericCode = 548 });
			countries.Add(new Country { Id = "VE", Perigrafi = "Venezuela (Bolivarian Republic of)", Ordering = 0, Alpha2Code = "VE", Alpha3Code = "VEN", NumericCode = 862 });
			countries.Add(new Country { Id = "VN", Perigrafi = "Viet Nam\u200A[ae]", Ordering = 0, Alpha2Code = "VN", Alpha3Code = "VNM", NumericCode = 704 });
			countries.Add(new Country { Id = "VG", Perigrafi = "Virgin Islands (British)\u200A[af]", Ordering = 0, Alpha2Code = "VG", Alpha3Code = "VGB", NumericCode = 92 });
			countries.Add(new Country { Id = "VI", Perigrafi = "Virgin Islands (U.S.)\u200A[ag]", Ordering = 0, Alpha2Code = "VI", Alpha3Code = "VIR", NumericCode = 850 });
			countries.Add(new Country { Id = "WF", Perigrafi = "Wallis and Futuna", Ordering = 0, Alpha2Code = "WF", Alpha3Code = "WLF", NumericCode = 876 });
			countries.Add(new Country { Id = "EH", Perigrafi = "Western Sahara\u200A[ah]", Ordering = 0, Alpha2Code = "EH", Alpha3Code = "ESH", NumericCode = 732 });
			countries.Add(new Country { Id = "YE", Perigrafi = "Yemen", Ordering = 0, Alpha2Code = "YE", Alpha3Code = "YEM", NumericCode = 887 });
			countries.Add(new Country { Id = "ZM", Perigrafi = "Zambia", Ordering = 0, Alpha2Code = "ZM", Alpha3Code = "ZMB", NumericCode = 894 });
			countries.Add(new Country { Id = "ZW", Perigrafi = "Zimbabwe", Ordering = 0, Alpha2Code = "ZW", Alpha3Code = "ZWE", NumericCode = 716 });

			// The caller gets this list itself, not a read-only view. Adding, removing or editing
			// items changes only this copy, because the next call builds a fresh one.
			return countries;
		}


		/// <summary>
		/// Returns a new mutable list of 28 two-letter strings. 27 of them match an Alpha2Code in
		/// GetCountries. "EL" matches none, since Greece is stored as "GR". Filtering the table by
		/// this list therefore yields 27 records, and GetCountryFromCode("EL") throws even though
		/// "EL" appears here. A caller that checks raw input only against this list will accept
		/// both "GR" and "EL" as members.
		/// </summary>
		public static IList<string> EUCountryCodes()
		{
			// Elsewhere in this class these strings are tested with List.Contains, which compares
			// case-sensitively. A lowercase code such as "at" is not treated as a member, and
			// every stored Alpha2Code is uppercase to match.
			return new List<string>
			{
				"AT", // Austria
				"BE", // Belgium
				"BG", // Bulgaria
				"HR", // Croatia
				"CY", // Cyprus
				"CZ", // Czech Republic
				"DK", // Denmark
				"EE", // Estonia
				"FI", // Finland
				"FR", // France
				"DE", // Germany
				"GR", // Greece
				"EL", // Greece (alternative code)
				"HU", // Hungary
				"IE", // Ireland
				"IT", // Italy
				"LV", // Latvia
				"LT", // Lithuania
				"LU", // Luxembourg
				"MT", // Malta
				"NL", // Netherlands
				"PL", // Poland
				"PT", // Portugal
				"RO", // Romania
				"SK", // Slovakia
				"SI", // Slovenia
				"ES", // Spain
				"SE"  // Sweden
			};
		}

		/// <summary>
		/// Filters a freshly built table to the records whose Alpha2Code is in EUCountryCodes,
		/// keeping table order. Greece comes first, followed by the other 26 members in Add order:
		/// Austria, Belgium, Bulgaria, Croatia and so on. The result is a new list of 27 records.
		/// </summary>
		public static IList<Country> GetEUCountries()
		{
			// The code list is fetched once, before the query, and captured by the lambda. It is
			// not rebuilt for each of the 250 records tested.
			var euCodes = EUCountryCodes();
			// Contains on a List is a linear scan, so each record costs up to 28 string
			// comparisons. ToList runs the deferred Where at once, so the returned value is a
			// finished list, not a lazy query that would rebuild the table on each enumeration.
			return GetCountries().Where(x => euCodes.Contains(x.Alpha2Code)).ToList();
		}

		/// <summary>
		/// Complement of GetEUCountries over the same table, so every record falls in exactly one
		/// of the two results. With 250 records and 27 matches, this returns the other 223 in Add
		/// order. The first is Afghanistan, because Greece is excluded.
		/// </summary>
		public static IList<Country> GetCountriesOutsideEU()
		{
			var euCodes = EUCountryCodes();
			// Negating Contains means any record whose Alpha2Code is not spelled exactly as in the
			// EU list counts as outside. No stored record is affected by case, because all stored
			// codes are uppercase like the list.
			return GetCountries().Where(x => !euCodes.Contains(x.Alpha2Code)).ToList();
		}

		// εαν το id ειναι λεκτικο (Π.χ GR, που είναι και το Alpha2Code
		public static Country GetCountryFromId(string Id)
		{
			// Builds the full table and scans it in order for the first record whose Id equals the
			// argument, using string Equals, which is ordinal and case-sensitive. Because Id
			// equals Alpha2Code in every record, this returns the same record as
			// GetCountryFromCode for the same input. A null argument matches nothing, since
			// Equals(null) returns false, so it ends in the exception below rather than a
			// NullReferenceException. "gr" also fails, because the comparison is case-sensitive.
			Country Country = GetCountries().FirstOrDefault(c => c.Id.Equals(Id));
			// FirstOrDefault yields null when no record matches, and that null is the only sign of
			// failure. This check turns it into an exception so the method never returns null.
			if (Country == null)
			{
				// Throws the base System.Exception type with a fixed message. Callers cannot catch
				// a narrower type; they must catch Exception or check the input first, for example
				// against the codes in GetCountries.
				throw new Exception("Δεν βρέθηκε χώρα με αυτο το Id");
			}
			// The record comes from the table built during this call, so it is a new object that
			// other callers do not share.
			return Country;
		}
		/// επιστρέφει την χώρα με το Alpha2Code
		public static Country GetCountryFromCode(string Alpha2Code)
		{
			// Same scan as GetCountryFromId, but on Alpha2Code and under the same ordinal,
			// case-sensitive rule. "DE" returns Germany, while "de" and the three-letter "DEU"
			// both throw. Every code in EUCountryCodes resolves here except "EL", which throws.
			Country Country = GetCountries().FirstOrDefault(c => c.Alpha2Code.Equals(Alpha2Code));
			// A null here means no Alpha2Code matched; a null or mixed-case argument arrives at
			// this point as well.
			if (Country == null)
			{
				// The message differs from the one in the Id lookup, but the exception type is the
				// same, so only the message text tells the two failures apart.
				throw new Exception("Δεν βρέθηκε χώρα με αυτο το Code");
			}
			// As with the Id lookup, the caller receives a fresh object that can be changed
			// without affecting later calls.
			return Country;
		}
		/// επιστρέφει την χώρα με την περιγραφή Perigrafi
		public static Country GetCountryFromPerigrafi(string Perigrafi)
		{
			// Compares the whole Perigrafi string exactly and case-sensitively, including
			// parenthetical parts, hair spaces and bracketed letters. "Bahamas (the)" returns BS,
			// while "Bahamas" throws. Greece matches only its Greek name, not an English one. No
			// trimming or Unicode normalisation is done, so a precomposed and a decomposed
			// spelling of an accented name such as Réunion compare unequal and the lookup throws.
			Country Country = GetCountries().FirstOrDefault(c => c.Perigrafi.Equals(Perigrafi));
			// A null result means no description matched exactly, including when the argument is
			// null, since Equals(null) returns false for each record.
			if (Country == null)
			{
				// Same base Exception type as the other lookups, so callers must read the message
				// or check the input first to tell which lookup failed.
				throw new Exception("Δεν βρέθηκε χώρα με αυτην την Περιγραφή");
			}
			// The returned record's Id and Alpha2Code can be used with the other two lookups to
			// find the same entry again.
			return Country;
		}
	}
}
