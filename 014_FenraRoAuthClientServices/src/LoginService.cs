/*
 * Logs a user in by driving the authorization server's interactive sign-in as a browser would,
 * then returns the user info together with the access token. Login and LoginAsync follow the same
 * steps on one HttpClient. They request the authorize endpoint for a code and id_token with
 * form_post, then scrape the anti-forgery token and the login form's action from the returned
 * HTML. They post the credentials, scrape id_token and code from the resulting page, exchange the
 * code at the token endpoint, and read connect/userinfo with the bearer token. HTML is read by
 * GetHtmlFragments, which rebuilds each matching tag as an XML element using getAttributes and
 * getQuoteChar. Failures are raised as LoginException carrying the request URL and the response
 * text.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FenraRo.Auth.Client.Models;
using System.Linq;

namespace FenraRo.Auth.Client.Services;

/// <summary>
/// Username and password login against the authorization server's login page. 
/// Login settings must be configured - see <see cref="LoginSettings"/>
/// </summary>

public class LoginService : ILoginService
{
	private LoginSettings loginSettings;
	private ILogger<LoginService> logger;

	public LoginService(LoginSettings loginSettings, ILogger<LoginService> logger)
	{
		this.loginSettings = loginSettings;
		this.logger = logger;
	}


	/// <summary>
	/// Returns the quote character that opens the value once leading whitespace is ignored, or null
	/// for an unquoted value.
	/// </summary>
	private char? getQuoteChar(string source)
	{
		if (source.Trim().StartsWith("\""))
			return '"';
		if (source.Trim().StartsWith("'"))
			return '\'';
		return null;
	}

	/// <summary>
	/// Parses name=value pairs from the text inside a tag into dict, one pair per recursive call,
	/// until no "=" is left. The name is the last word before "=", so a valueless attribute before
	/// it is dropped. For disabled name="x" value="y", the first call adds name=x and recurses
	/// after the closing quote; the second adds value=y; the third finds no "=" and returns. A
	/// repeated name makes Add throw, and an opening quote with no closing one makes Substring
	/// throw.
	/// </summary>
	private void getAttributes(string source, IDictionary<string, string> dict)
	{
		int eqIndex = source.IndexOf("=");
		if (eqIndex == -1)
			return;

		string nameStr = source.Substring(0, eqIndex).Trim();
		int lastSpaceIndex = nameStr.LastIndexOf(" ");
		// When nameStr has no space, lastSpaceIndex is -1 and all of nameStr becomes the name.
		string name = nameStr.Substring(lastSpaceIndex + 1, nameStr.Length - lastSpaceIndex - 1);
		var restString = source.Substring(eqIndex + 1, source.Length - eqIndex - 1);

		int lastQuotePos = -1;
		int firstQuotePos = -1;
		string value = string.Empty;
		char? foundQuoteChar = getQuoteChar(restString);
		if (foundQuoteChar != null)
		{
			firstQuotePos = restString.IndexOf(foundQuoteChar.Value);
			// The search starts just after the opening quote, so the value ends at the next
			// matching quote. A quote of the other kind inside it is kept, as in title="it's".
			lastQuotePos = restString.IndexOf(foundQuoteChar.Value, firstQuotePos + 1);
			value = restString.Substring(firstQuotePos + 1, lastQuotePos - firstQuotePos - 1);
		}
		else
		{
			// Unquoted values run up to the next space, or to the end of the remaining text.
			restString = restString + " ";
			lastQuotePos = restString.IndexOf(" ");
			value = restString.Substring(0, lastQuotePos);
		}
		dict.Add(name, value);
		// Resumes after the closing quote or the separating space. In the unquoted case, the
		// appended space guarantees that position exists.
		getAttributes(restString.Substring(lastQuotePos + 1), dict);
	}

	/// <summary>
	/// Finds each occurrence of "&lt;" plus tagName in source and rebuilds it as a self-closing XML
	/// element holding only its parsed attributes. These are appended under a synthetic html root,
	/// and all of them are returned in document order. For example, &lt;input name="a"
	/// value="b"&gt; becomes &lt;input name="a" value="b" /&gt;. Any text that merely starts with
	/// the tag, such as "&lt;inputs", also matches.
	/// </summary>
	private IEnumerable<XmlElement> GetHtmlFragments(string source, string tagName)
	{
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml("<html></html>");
		var rootElement = xmlDoc.FirstChild;
		string startTag = "<" + tagName;
		int tagStartIndex = source.IndexOf(startTag);
		Dictionary<string, string> attributesDict = new Dictionary<string, string>();

		// Each tag ends at the next ">"; a "/" just before it is left out of the tag.
		string nextTagEnd = ">";

		while (tagStartIndex > -1)
		{
			int tagEndIndex = source.IndexOf(nextTagEnd, tagStartIndex);
			// Stepping back here keeps the original "/" out of the attribute text, because "/>" is
			// appended to every tag on the next lines.
			if (tagEndIndex > 0 && source[tagEndIndex - 1] == '/')
				tagEndIndex--;
			if (tagEndIndex > -1)
			{
				attributesDict.Clear();
				XmlDocumentFragment tagFragment = xmlDoc.CreateDocumentFragment();
				string origTag = source.Substring(tagStartIndex, tagEndIndex - tagStartIndex) + "/>";
				// Removing "<" plus tagName from the front and the appended "/>" from the end
				// leaves only the attribute text.
				string attributeSubString = origTag.Substring(startTag.Length, origTag.Length - startTag.Length - 2).Trim();
				this.getAttributes(attributeSubString, attributesDict);
				string attributesPart = string.Join(" ", attributesDict.Select(
					x => x.Key + "=\"" + x.Value + "\""
				));
				// Values go back between double quotes as they are. One that is not valid XML,
				// such as one containing "<" or an undefined entity, makes this assignment throw,
				// and the callers wrap that in a LoginException.
				tagFragment.InnerXml = $"<{tagName} {attributesPart} />";
				rootElement.AppendChild(tagFragment);

				tagStartIndex = tagEndIndex + 1;
			}
			else
				tagStartIndex = tagStartIndex + 1;
			tagStartIndex = source.IndexOf(startTag, tagStartIndex);
		}

		return xmlDoc.GetElementsByTagName(tagName).OfType<XmlElement>();
	}

	/// <summary>
	/// Performs the login to a client configuration with the username, the password and the scopes needed
	/// </summary>
	/// <param name="username">the user's email</param>
	/// <param name="password">the user's password</param>
	/// <param name="scopes">The scopes needed. Must be authorized on the authorized client (including the basic if needed)</param>
	/// <returns>the logged in object</returns>
	/// <exception cref="LoginException"></exception>
	public LoginResult Login(string username, string password, params string[] scopes)
	{
		using HttpClient client = new HttpClient();
		var uriAuth = new Uri(loginSettings.AuthServerUrl);
		var builder = new UriBuilder(new Uri(uriAuth, "connect/authorize"));

		var dictContent = new Dictionary<string, string>();
		dictContent.Add("client_id", loginSettings.ClientId);
		// A call with no scopes passes an empty array rather than null, so scope is still sent
		// with an empty value; only an explicit null omits it. Scopes openid and profile become
		// "openid profile", form-encoded as openid+profile.
		if (scopes != null)
			dictContent.Add("scope", string.Join(" ", scopes));

		dictContent.Add("redirect_uri", loginSettings.RedirectUri);
		// Requesting both a code and an id_token with form_post makes the server return them as
		// hidden inputs of an HTML form after login, which the later steps scrape.
		dictContent.Add("response_type", "code id_token");
		dictContent.Add("response_mode", "form_post");
		// nonce and state are fresh GUIDs written as 32 hex digits without hyphens, new on every
		// call.
		dictContent.Add("nonce", Guid.NewGuid().ToString("N"));
		dictContent.Add("state", Guid.NewGuid().ToString("N"));

		var form = new FormUrlEncodedContent(dictContent);
		builder.Query = form.ReadAsStringAsync().Result;

		string resp = null;
		string RequestVerificationToken = string.Empty;
		try
		{
			// The same client serves every step, so cookies set by the login page go with the
			// credentials post, and redirects are followed by the default handler. The HTTP status
			// is not checked; an error page simply lacks the token and fails the check below.
			resp = client.GetAsync(builder.ToString()).Result.Content.ReadAsStringAsync().Result;
			RequestVerificationToken = GetHtmlFragments(resp, "input")
				.Where(x => x.HasAttribute("name") && x.HasAttribute("value") && x.GetAttribute("name") == "__RequestVerificationToken")
				.Select(x => x.GetAttribute("value"))
				.FirstOrDefault();
		}
		catch (Exception ex)
		{
			throw new LoginException($"Could not parse parameters for __RequestVerificationToken", ex) { Request = builder.ToString(), Response = resp };
		}

		if (string.IsNullOrEmpty(RequestVerificationToken))
			throw new LoginException("Could not authenticate! No requestVerificationToken found") { Request = builder.ToString(), Response = resp };


		string loginActionUrl = string.Empty;
		try
		{
			// Only a form whose action starts with /Account/Login and whose method is exactly
			// lowercase post is accepted.
			loginActionUrl = GetHtmlFragments(resp, "form")
				.Where(
					x => x.HasAttribute("action")
					&& x.GetAttribute("action").StartsWith("/Account/Login")
					&& x.HasAttribute("method")
					&& x.GetAttribute("method") == "post"
				)
				.Select(
					x => x.GetAttribute("action")
				)
				.FirstOrDefault();
		}
		catch (Exception ex)
		{
			throw new LoginException($"Could not parse post action", ex) { Request = builder.ToString(), Response = resp };
		}

		// The action begins with a slash, so it resolves against the host of AuthServerUrl and
		// drops any path the setting has.
		builder = new UriBuilder(new Uri(uriAuth, loginActionUrl));
		dictContent.Clear();
		dictContent.Add("Email", username);
		dictContent.Add("Password", password);
		dictContent.Add("__RequestVerificationToken", RequestVerificationToken);
		form = new FormUrlEncodedContent(dictContent);
		string idToken = string.Empty;
		try
		{
			resp = client.PostAsync(builder.ToString(), form).Result.Content.ReadAsStringAsync().Result;
			// SingleOrDefault throws if the page holds more than one id_token input, which the
			// catch reports as a parse failure.
			idToken = GetHtmlFragments(resp, "input")
				.Where(x => x.HasAttribute("name") && x.HasAttribute("value") && x.GetAttribute("name") == "id_token")
				.Select(x => x.GetAttribute("value"))
				.SingleOrDefault();
		}
		catch (Exception ex)
		{
			throw new LoginException($"Could not parse Id_token attribute", ex) { Request = builder.ToString(), Response = resp };
		}
		if (string.IsNullOrEmpty(idToken))
			throw new LoginException("Could not authenticate! No idToken found") { Request = builder.ToString(), Response = resp };


		string code = string.Empty;
		try
		{
			code = GetHtmlFragments(resp, "input")
				.Where(x => x.HasAttribute("name") && x.HasAttribute("value") && x.GetAttribute("name") == "code")
				.Select(x => x.GetAttribute("value"))
				.SingleOrDefault();
		}
		catch (Exception ex)
		{
			throw new LoginException($"Could not parse code attribute", ex) { Request = builder.ToString(), Response = resp };
		}

		builder = new UriBuilder(new Uri(uriAuth, "connect/token"));
		dictContent.Clear();
		dictContent.Add("client_id", loginSettings.ClientId);
		dictContent.Add("client_secret", loginSettings.ClientSecret);
		// The code scraped from the form_post page is exchanged for tokens. redirect_uri repeats
		// the value sent to the authorize endpoint, as the authorization code grant expects.
		dictContent.Add("code", code);
		dictContent.Add("grant_type", "authorization_code");
		dictContent.Add("redirect_uri", loginSettings.RedirectUri);
		JToken token = null;
		string tokenResp = null;
		try
		{
			form = new FormUrlEncodedContent(dictContent);
			tokenResp = client.PostAsync(builder.ToString(), form).Result.Content.ReadAsStringAsync().Result;
			// A body that is not JSON makes Parse throw into the catch. A JSON body without
			// access_token leaves token null for the check below.
			JObject.Parse(tokenResp).TryGetValue("access_token", out token);
		}
		catch (Exception ex)
		{
			throw new LoginException("Could not authenticate! No access token found", ex) { Request = builder.ToString(), Response = tokenResp };
		}

		if (token == null)
			throw new LoginException("Could not authenticate! No access token found") { Request = builder.ToString(), Response = tokenResp };

		builder = new UriBuilder(new Uri(uriAuth, "connect/userinfo"));
		// The bearer header goes on the client's defaults, and it affects only this call because
		// the client is created and disposed within it.
		client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Value<string>());
		string userInfoResp = null;
		try
		{
			userInfoResp = client.GetAsync(builder.ToString()).Result.Content.ReadAsStringAsync().Result;
		}
		catch (Exception ex)
		{
			throw new LoginException("Could not authenticate! User info not found", ex) { Request = builder.ToString(), Response = userInfoResp };
		}

		// The userinfo claims are mapped onto LoginResult, which also keeps the raw JSON and the
		// access token. This parse runs outside a try, so its exceptions reach the caller
		// unwrapped.
		LoginResult rtn = JsonConvert.DeserializeObject<LoginResult>(userInfoResp);
		rtn.Raw = userInfoResp;
		rtn.AccessToken = token.Value<string>();

		return rtn;
	}


	/// <summary>
	/// Performs the login to a client configuration with the username, the password and the scopes needed
	/// </summary>
	/// <param name="username">the user's email</param>
	/// <param name="password">the user's password</param>
	/// <param name="scopes">The scopes needed. Must be authorized on the authorized client (including the basic if needed)</param>
	/// <returns>the logged in object</returns>
	/// <exception cref="LoginException"></exception>
	public async Task<LoginResult> LoginAsync(string username, string password, params string[] scopes)
	{
		using HttpClient client = new HttpClient();
		// Follows the same steps as Login, awaited instead of blocking. On each failure it also
		// writes to the console and logs the error and the response text at Information level
		// before throwing.
		var uriAuth = new Uri(loginSettings.AuthServerUrl);
		var builder = new UriBuilder(new Uri(uriAuth, "connect/authorize"));

		var dictContent = new Dictionary<string, string>();
		dictContent.Add("client_id", loginSettings.ClientId);
		if (scopes != null)
			dictContent.Add("scope", string.Join(" ", scopes));

		dictContent.Add("redirect_uri", loginSettings.RedirectUri);
		dictContent.Add("response_type", "code id_token");
		dictContent.Add("response_mode", "form_post");
		dictContent.Add("nonce", Guid.NewGuid().ToString("N"));
		dictContent.Add("state", Guid.NewGuid().ToString("N"));

		var form = new FormUrlEncodedContent(dictContent);

		builder.Query = await form.ReadAsStringAsync();

		string resp = null;
		string RequestVerificationToken = string.Empty;
		try
		{
			resp = await (await client.GetAsync(builder.ToString())).Content.ReadAsStringAsync();
			RequestVerificationToken = GetHtmlFragments(resp, "input")
				.Where(x => x.HasAttribute("name") && x.HasAttribute("value") && x.GetAttribute("name") == "__RequestVerificationToken")
				.Select(x => x.GetAttribute("value"))
				.FirstOrDefault();
		}
		catch (Exception ex)
		{
			Console.WriteLine("Could not parse parameters for __RequestVerificationToken. " + ex.Message);
			logger.LogError(ex, "Could not parse parameters for __RequestVerificationToken");
			logger.LogInformation(resp);
			throw new LoginException($"Could not parse parameters for __RequestVerificationToken", ex) { Request = builder.ToString(), Response = resp };
		}

		if (string.IsNullOrEmpty(RequestVerificationToken))
		{
			logger.LogInformation(resp);
			throw new LoginException("Could not authenticate! No requestVerificationToken found") { Request = builder.ToString(), Response = resp };
		}


		string loginActionUrl = string.Empty;
		try
		{
			loginActionUrl = GetHtmlFragments(resp, "form")
				.Where(
					x => x.HasAttribute("action")
					&& x.GetAttribute("action").StartsWith("/Account/Login")
					&& x.HasAttribute("method")
					&& x.GetAttribute("method") == "post"
				)
				.Select(
					x => x.GetAttribute("action")
				)
				.FirstOrDefault();
		}
		catch (Exception ex)
		{
			Console.WriteLine("Could not parse parameters for post action. " + ex.Message);
			logger.LogError(ex, "Could not parse parameters for post action");
			logger.LogInformation(resp);
			throw new LoginException($"Could not parse parameters for post action", ex) { Request = builder.ToString(), Response = resp };
		}

		builder = new UriBuilder(new Uri(uriAuth, loginActionUrl));
		dictContent.Clear();
		dictContent.Add("Email", username);
		dictContent.Add("Password", password);
		dictContent.Add("__RequestVerificationToken", RequestVerificationToken);
		form = new FormUrlEncodedContent(dictContent);
		string idToken = string.Empty;
		try
		{
			resp = await (await client.PostAsync(builder.ToString(), form)).Content.ReadAsStringAsync();
			idToken = GetHtmlFragments(resp, "input")
				.Where(x => x.HasAttribute("name") && x.HasAttribute("value") && x.GetAttribute("name") == "id_token")
				.Select(x => x.GetAttribute("value"))
				.SingleOrDefault();
		}
		catch (Exception ex)
		{
			Console.WriteLine("Could not parse parameters for id_token. " + ex.Message);
			logger.LogError(ex, "Could not parse parameters for id_token");
			logger.LogInformation(resp);
			throw new LoginException($"Could not parse parameters for id_token", ex) { Request = builder.ToString(), Response = resp };
		}
		if (string.IsNullOrEmpty(idToken))
		{
			logger.LogInformation(resp);
			// Throws a LoginException here, as Login does.
			throw new LoginException("Could not authenticate! No idToken found.") { Request = builder.ToString(), Response = resp };
		}

		string code = string.Empty;
		try
		{
			code = GetHtmlFragments(resp, "input")
				.Where(x => x.HasAttribute("name") && x.HasAttribute("value") && x.GetAttribute("name") == "code")
				.Select(x => x.GetAttribute("value"))
				.SingleOrDefault();
		}
		catch (Exception ex)
		{
			Console.WriteLine("Could not parse parameters for code. " + ex.Message);
			logger.LogError(ex, "Could not parse parameters for code");
			logger.LogInformation(resp);
			throw new LoginException($"Could not parse parameters for code", ex) { Request = builder.ToString(), Response = resp };
		}

		builder = new UriBuilder(new Uri(uriAuth, "/connect/token"));
		dictContent.Clear();
		dictContent.Add("client_id", loginSettings.ClientId);
		dictContent.Add("client_secret", loginSettings.ClientSecret);
		dictContent.Add("code", code);
		dictContent.Add("grant_type", "authorization_code");
		dictContent.Add("redirect_uri", loginSettings.RedirectUri);

		form = new FormUrlEncodedContent(dictContent);
		// This exchange sits outside any try. A network failure, or a non-JSON body rejected by
		// JObject.Parse, reaches the caller as that original exception rather than as a
		// LoginException.
		string tokenResp = await (await client.PostAsync(builder.ToString(), form)).Content.ReadAsStringAsync();
		JToken token = null;
		JObject.Parse(tokenResp).TryGetValue("access_token", out token);
		if (token == null)
		{
			logger.LogInformation(tokenResp);
			throw new LoginException("Could not authenticate! No access token found") { Request = builder.ToString(), Response = tokenResp };
		}

		builder = new UriBuilder(new Uri(uriAuth, "/connect/userinfo"));
		client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Value<string>());
		string userInfoResp = null;
		try
		{
			userInfoResp = await (await client.GetAsync(builder.ToString())).Content.ReadAsStringAsync();
			// Here the userinfo parse is inside the try, so a bad body is wrapped in a
			// LoginException. Returning from within the try is what ends the method on success.
			LoginResult rtn = JsonConvert.DeserializeObject<LoginResult>(userInfoResp);
			rtn.Raw = userInfoResp;
			rtn.AccessToken = token.Value<string>();

			return rtn;
		}
		catch (Exception ex)
		{
			Console.WriteLine("Could not parse parameters for userinfo. " + ex.Message);
			logger.LogError(ex, "Could not parse parameters for userinfo");
			logger.LogInformation(userInfoResp);
			throw new LoginException("Could not parse parameters for userinfo", ex) { Request = builder.ToString(), Response = userInfoResp };
		}
	}


}
