/*
 * StringWriter whose reported Encoding can be replaced by one supplied at construction; the text
 * itself still accumulates in the underlying StringBuilder. Consumers that read
 * TextWriter.Encoding, such as an XmlWriter choosing the encoding for its declaration, see the
 * supplied encoding.
 */
using System.Text;

namespace FenraRo.Finance.Core;

public class StringWriterWithEncoding : StringWriter
{
    /// <summary>
    /// Stays null when a constructor without an Encoding argument is used, and the getter below
    /// then falls back to the base StringWriter encoding.
    /// </summary>
    private readonly Encoding? _encoding;

    #region Constructors

    public StringWriterWithEncoding()
    {
    }
    public StringWriterWithEncoding(IFormatProvider formatProvider) : base(
        formatProvider)
    {
    }

    public StringWriterWithEncoding(StringBuilder sb)
        : base(sb)
    {
    }
    public StringWriterWithEncoding(StringBuilder sb, IFormatProvider formatProvider) : base
        (sb,formatProvider)
    {
    }
    public StringWriterWithEncoding(Encoding encoding)
    {
        this._encoding = encoding;
    }

    public StringWriterWithEncoding(IFormatProvider formatProvider, Encoding encoding) : base(
        formatProvider)
    {
        this._encoding = encoding;
    }

    public StringWriterWithEncoding(StringBuilder sb, Encoding encoding)
        : base(sb)
    {
        this._encoding = encoding;
    }
    public StringWriterWithEncoding(StringBuilder sb, IFormatProvider formatProvider, Encoding encoding) : base
        (sb,formatProvider)
    {
        this._encoding = encoding;
    }


    #endregion

    public override Encoding Encoding
    {
        get
        {
            return this._encoding != null ? this._encoding : base.Encoding;
        }
    }
}
