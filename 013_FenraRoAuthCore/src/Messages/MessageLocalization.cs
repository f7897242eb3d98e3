/*
 * Holds localized message texts as attributes and serves them through a single MessagesRepository
 * that is built on first use. Building it scans the public fields of AuthMessages and groups each
 * field's MessageLocalizationAttribute instances first by the field's string value and then by
 * language. A lookup is therefore two dictionary reads: key, then language code. Texts without a
 * language are filed under "el", which every Default method reads.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;

using FenraRo.Auth.Core.Extensions;

namespace FenraRo.Auth.Core.Messages;

[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class MessageLocalizationAttribute : Attribute
{
    /// <summary>
    /// Leaves Language and Message null; the repository files such an attribute under "el".
    /// </summary>
    public MessageLocalizationAttribute()
    {
        this.ErrorCode = 200;
    }

    public MessageLocalizationAttribute(int errorCode, string message) : this(errorCode, message, "el")
    {
    }

    public MessageLocalizationAttribute(int errorCode, string message, string language)
    {
        this.ErrorCode = errorCode;
        this.Message = message;
        this.Language = language;
    }

    public int ErrorCode { get; set; }
    public string Language { get; set; }
    public string Message { get; set; }
}

public class MessagesRepository
{
    /// <summary>
    /// With its default mode, Lazy runs the private constructor only once, even when first accessed
    /// from several threads at the same time.
    /// </summary>
    private static readonly Lazy<MessagesRepository> lazy = new(() =>
        new MessagesRepository());

    public static MessagesRepository All => lazy.Value;

    Dictionary<string, Dictionary<string, MessageLocalizationAttribute>> Messages;

    private MessagesRepository()
    {
        Messages = new Dictionary<string, Dictionary<string, MessageLocalizationAttribute>>();
        _setMessages();
    }

    /// <summary>
    /// Returns the live map rather than a copy, so any change a caller makes affects every later
    /// lookup.
    /// </summary>
    public Dictionary<string, Dictionary<string, MessageLocalizationAttribute>> AllMessages()
    {
        return Messages;
    }

    /// <summary>
    /// Throws KeyNotFoundException if any key has no "el" entry.
    /// </summary>
    public Dictionary<string, string> DefaultMessages()
    {
        return Messages.ToDictionary(x => x.Key, y => y.Value["el"].Message);
    }

    public string DefaultMessage(string errorTag)
    {
        return LocalizatonMessageMessage(errorTag, "el");
    }

    /// <summary>
    /// An unknown tag or language throws KeyNotFoundException instead of returning null.
    /// </summary>
    public MessageLocalizationAttribute LocalizatonMessage(string errorTag, string lang)
    {
        return Messages[errorTag][lang];
    }

    public string LocalizatonMessageMessage(string errorTag, string lang)
    {
        return Messages[errorTag][lang].Message;
    }

    private void _setMessages()
    {
        var enumTypes = typeof(AuthMessages).GetFields();
        foreach (var item in enumTypes)
        {
            var attributes = item.GetCustomAttributes(typeof(MessageLocalizationAttribute));
            foreach (var attr in attributes)
            {
                var ma = attr as MessageLocalizationAttribute;
                if (ma != null)
                {
                    var key = (string)item.GetValue(null);
                    // A field whose value is null uses its own name as the key.
                    if (key == null) key = item.Name;
                    if (!Messages.ContainsKey(key))
                        Messages.Add(key, new Dictionary<string, MessageLocalizationAttribute>());
                    var map = Messages[key];
                    if (String.IsNullOrEmpty(ma.Language))
                        map.Add("el", ma);
                    else
                        map.Add(ma.Language, ma);
                }
            }
        }
    }
}
