/*
 * Describes a template's metadata: id, predefined status and name, localized names and
 * descriptions, language, type, version, last update time and assigned ids. The three list
 * properties never hand back null, because assigning null clears the existing list instead of
 * storing null. Version rejects null or empty strings on every set. The four-argument constructor
 * applies that same check to both type and version, and also requires a non-null name list.
 */
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.TemplateDefinitions;

[Serializable]
public class TemplateHeader
{
    private Guid? _id;
    public Guid? Id
    {
        get => _id;
        set => _id=value;
    }
    private bool _preDefined;
    public bool PreDefined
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
    private List<LocalizedText> _name = new();
    public List<LocalizedText> Name
    {
        get => _name;
        set
        {
            // A non-null list is kept by reference, so later changes the caller makes to it show
            // up here. Null empties the current list in place.
            if (value!=null)
            {
                _name = value;   
            }
            else
            {
                _name.Clear();
            }
        }
    }
    private List<LocalizedText> _description = new();
    public List<LocalizedText> Description
    {
        get => _description;
        set
        {
            if (value!=null)
            {
                _description = value;   
            }
            else
            {
                _description.Clear();
            }
        }
    }
    private LanguageCode? _languageCode;
    public LanguageCode? LanguageCode
    {
        get => _languageCode;
        set => _languageCode=value;
    }
    private string _templateType;
    public string TemplateType
    {
        get => _templateType;
        set => _templateType=value;
    }
    private string _version;
    public string Version
    {
        get => _version;
        set
        {
            // An empty string throws ArgumentNullException, just like null does.
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            _version=value;
        }
    }
    private DateTime? _lastUpdate;
    public DateTime? LastUpdate
    {
        get => _lastUpdate;
        set => _lastUpdate=value;
    }

    /// <summary>
    /// Follows the same null rule as Name and Description.
    /// </summary>
    private List<Guid> _assignedIds = new();
    public List<Guid> AssignedIds
    {
        get => _assignedIds;
        set
        {
            if (value!=null)
            {
                _assignedIds = value;   
            }
            else
            {
                _assignedIds.Clear();
            }
        }
    }

    public TemplateHeader()
	{
	}

    public TemplateHeader(List<LocalizedText> name, string templateType, string version, bool preDefined)
    {
        if (name == null)
        {
            throw new ArgumentNullException(nameof(name));
        }
        if (string.IsNullOrEmpty(templateType))
        {
            throw new ArgumentNullException(nameof(templateType));
        }
        if (string.IsNullOrEmpty(version))
        {
            throw new ArgumentNullException(nameof(version));
        }

        // The caller's list is stored without copying, and it may be empty.
        _name = name;
        _templateType = templateType;
        _version = version;
        _preDefined = preDefined;
    }
}
