/*
 * Carries the user-facing texts for the update form and dialogs. Caption and dialog header are
 * required and fixed at construction. The other ten texts are optional and can be assigned later
 * through setters that reject null. The array constructor and ToStringArray share one fixed
 * position layout, so an array produced by one can be fed back into the other.
 */
using System;

namespace TorvoZo.SoftwareUpdate
{
public class SoftwareUpdateResources
{
private string _caption;
private string _formHeaderText;
private string _formGlossaryText;
private string _labelUpdateUri;
private string _labelDownloadingProgress;
private string _textApplicationRestart;
private string _textUnitMegabyte;
private string _textDownloadOf;
private string _dialogHeader;
private string _dialogMsgUpdateSWDownloadValidationFailed;
private string _dialogMsgUpdateSWApplyUpdateFailed;
private string _dialogMsgNoUpdatePossible;

public string Caption { get { return (_caption); } }

public string FormHeaderText
{
	get { return (_formHeaderText); }
	// Every optional-text setter throws ArgumentNullException on null, but accepts an empty
	// string.
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_formHeaderText = value;
	}
}

public string FormGlossaryText
{
	get { return (_formGlossaryText); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_formGlossaryText = value;
	}
}

public string LabelUpdateUri
{
	get { return (_labelUpdateUri); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_labelUpdateUri = value;
	}
}

public string LabelDownloadingProgress
{
	get { return (_labelDownloadingProgress); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_labelDownloadingProgress = value;
	}
}

public string TextApplicationRestart
{
	get { return (_textApplicationRestart); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_textApplicationRestart = value;
	}
}

public string TextUnitMegabyte
{
	get { return (_textUnitMegabyte); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_textUnitMegabyte = value;
	}
}

public string TextDownloadOf
{
	get { return (_textDownloadOf); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_textDownloadOf = value;
	}
}

public string DialogHeader { get { return (_dialogHeader); } }

public string DialogMsgUpdateSWDownloadValidationFailed
{
	get { return (_dialogMsgUpdateSWDownloadValidationFailed); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_dialogMsgUpdateSWDownloadValidationFailed = value;
	}
}

public string DialogMsgUpdateSWApplyUpdateFailed
{
	get { return (_dialogMsgUpdateSWApplyUpdateFailed); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_dialogMsgUpdateSWApplyUpdateFailed = value;
	}
}

public string DialogMsgNoUpdatePossible
{
	get { return (_dialogMsgNoUpdatePossible); }
	set
	{
		if (value == null)
		{
			throw new ArgumentNullException ("value");
		}
		_dialogMsgNoUpdatePossible = value;
	}
}

/// <summary>
/// Leaves all optional texts null until their setters are called.
/// </summary>
public SoftwareUpdateResources (string caption, string dialogHeader)
{
	if (caption == null)
	{
		throw new ArgumentNullException ("caption");
	}
	if (dialogHeader == null)
	{
		throw new ArgumentNullException ("dialogHeader");
	}

	_caption      = caption;
	_dialogHeader = dialogHeader;
}

/// <summary>
/// Reads texts by position: 0 Caption, 1 DialogHeader, 2 FormHeaderText, 3 FormGlossaryText, 4
/// LabelUpdateUri, 5 LabelDownloadingProgress, 6 TextApplicationRestart, 7 TextUnitMegabyte, 8
/// TextDownloadOf, 9 DialogMsgUpdateSWDownloadValidationFailed, 10
/// DialogMsgUpdateSWApplyUpdateFailed, 11 DialogMsgNoUpdatePossible.
/// </summary>
public SoftwareUpdateResources (string[] resources)
{
	if (resources == null)
	{
		throw new ArgumentNullException ("resources");
	}
	// Only the first two entries are checked for null. A length of 2 is the minimum and yields
	// only the required texts.
	if (resources.Length < 2)
	{
		throw new ArgumentException ("At least 2 resources (Caption and Dialog header) must be defined.");
	}
	if (resources[0] == null)
	{
		throw new ArgumentOutOfRangeException ("resources", "Caption must be defined");
	}
	if (resources[1] == null)
	{
		throw new ArgumentOutOfRangeException ("resources", "Dialog header must be defined");
	}

	_caption      = resources[0];
	_dialogHeader = resources[1];

	// Each optional text is taken only if the array reaches its index. For example, a length-5
	// array fills FormHeaderText, FormGlossaryText and LabelUpdateUri and leaves the rest null.
	// Null entries are stored without the check the setters apply, and entries past index 11 are
	// ignored.
	if (resources.Length > 2)
	{
		_formHeaderText = resources[2];
	}
	if (resources.Length > 3)
	{
		_formGlossaryText = resources[3];
	}
	if (resources.Length > 4)
	{
		_labelUpdateUri = resources[4];
	}
	if (resources.Length > 5)
	{
		_labelDownloadingProgress = resources[5];
	}
	if (resources.Length > 6)
	{
		_textApplicationRestart = resources[6];
	}
	if (resources.Length > 7)
	{
		_textUnitMegabyte = resources[7];
	}
	if (resources.Length > 8)
	{
		_textDownloadOf = resources[8];
	}
	if (resources.Length > 9)
	{
		_dialogMsgUpdateSWDownloadValidationFailed = resources[9];
	}
	if (resources.Length > 10)
	{
		_dialogMsgUpdateSWApplyUpdateFailed = resources[10];
	}
	if (resources.Length > 11)
	{
		_dialogMsgNoUpdatePossible = resources[11];
	}
}

private SoftwareUpdateResources ()
{
}

/// <summary>
/// Always returns 12 entries in the constructor's order, with unset optional texts as null, so
/// passing the result back to the array constructor reproduces the same texts.
/// </summary>
public string[] ToStringArray ()
{
	return new string[] {
		_caption,
		_dialogHeader,
		_formHeaderText,
		_formGlossaryText,
		_labelUpdateUri,
		_labelDownloadingProgress,
		_textApplicationRestart,
		_textUnitMegabyte,
		_textDownloadOf,
		_dialogMsgUpdateSWDownloadValidationFailed,
		_dialogMsgUpdateSWApplyUpdateFailed,
		_dialogMsgNoUpdatePossible
	};
}

}
}
