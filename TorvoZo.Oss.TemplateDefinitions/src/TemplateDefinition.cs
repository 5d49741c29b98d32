/*
 * Pairs a required TemplateHeader with an optional TemplateValue.
 */
namespace TorvoZo.Oss.TemplateDefinitions;

[Serializable]
public class TemplateDefinition
{
    private TemplateHeader _templateHeader;
    public TemplateHeader TemplateHeader => _templateHeader;

    private TemplateValue? _templateValue;
    public TemplateValue? TemplateValue
    {
        get => _templateValue;
        set => _templateValue = value;
    }

    public TemplateDefinition(TemplateHeader templateHeader, TemplateValue? templateValue)
	{
        // A null header throws. Since TemplateHeader has no setter, the header fixed here stays
        // for the object's lifetime, while the value may be replaced or set to null later.
        if (templateHeader==null)
        {
            throw new ArgumentNullException(nameof(templateHeader));
        }
        _templateHeader = templateHeader;
        _templateValue = templateValue;
	}
}
