/*
 * Abstract base for a template's content, used by TemplateDefinition.
 */
namespace TorvoZo.Oss.TemplateDefinitions;

[Serializable]
public abstract class TemplateValue
{
    protected TemplateValue()
    {
    }
}
