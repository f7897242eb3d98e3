/*
 * Describes the XML shape of a request's arguments: year and month travel as integer-typed
 * attributes next to a nested CREDENTIALS element. That element carries username and password
 * attributes. The credentials class also derives from SynOptions and binds both properties to app
 * settings under the StatistikaKomvouOptions tag, with the password flagged as encrypted.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System.ServiceModel;
using System.Xml.Serialization;
using FenraRo.Finance.Core;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa;


/// <summary>
/// EetaaArguments
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class EetaaArguments
{
    [System.Xml.Serialization.XmlElementAttribute("CREDENTIALS")]
    public EetaaCredentials Credentials { get; set; }
    /// <summary>
    /// The integer schema type sits on a string property, so the value is carried as text and must
    /// hold a whole number.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string YEAR { get; set; }
    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string MONTH { get; set; }
}
/// <summary>
/// EetaaCredentials
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
public class EetaaCredentials : SynOptions
{
    [XmlAttribute]
    [AppSetting(CacheTag = nameof(StatistikaKomvouOptions), Key = "Username")]
    public string USERNAME { get; set; }
    [XmlAttribute]
    [AppSetting(CacheTag = nameof(StatistikaKomvouOptions), Key = "Password", Encrypted = true)]
    public string PASSWORD { get; set; }
}
