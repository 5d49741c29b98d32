/*
 * Holds binary template content tagged with a MIME type. It is the concrete TemplateValue shown
 * here.
 */
namespace TorvoZo.Oss.TemplateDefinitions;

[Serializable]
public class BinaryTemplateValue : TemplateValue
{
    private string _mimeType;
    public string MimeType
    {
        get => _mimeType;
        set => _mimeType=value;
    }
    private byte[]? _value;
    public byte[]? Value
    {
        get => _value;
        set => _value=value;
    }

    public BinaryTemplateValue()
	{
	}

    public BinaryTemplateValue(string mimeType, byte[]? value)
    {
        // A null or empty MIME type throws ArgumentNullException. A null payload is accepted and
        // stored as is.
        if (string.IsNullOrEmpty(mimeType))
        {
            throw new ArgumentNullException(nameof(mimeType));
        }

        _mimeType = mimeType;
        _value = value;
    }
}
