/*
 * Carries optional criteria for looking up templates, on top of DcmSearchCriteriaBase. Every
 * property is nullable and none is validated. Where TemplateHeader holds lists of names and
 * assigned ids, these criteria hold a single LocalizedText and a single Guid.
 */
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.TemplateDefinitions;

[Serializable]
public class TemplateSearchCriteria : DcmSearchCriteriaBase
{
    /// <summary>
    /// A nullable bool gives three states: true, false or null.
    /// </summary>
    private bool? _preDefined;
    public bool? PreDefined
    {
        get => _preDefined;
        set => _preDefined=value;
    }
    private string? _preDefinedName;
    public string? PreDefinedName
    {
        get => _preDefinedName;
        set => _preDefinedName=value;
    }
    private LocalizedText? _name;
    public LocalizedText? Name
    {
        get => _name;
        set => _name=value;
    }
    private LanguageCode? _languageCode;
    public LanguageCode? LanguageCode
    {
        get => _languageCode;
        set => _languageCode=value;
    }
    private string? _templateType;
    public string? TemplateType
    {
        get => _templateType;
        set => _templateType=value;
    }
    private string? _version;
    public string? Version
    {
        get => _version;
        set => _version=value;
    }

    private Guid? _assignedId;
    public Guid? AssignedId
    {
        get => _assignedId;
        set => _assignedId=value;
    }
}
