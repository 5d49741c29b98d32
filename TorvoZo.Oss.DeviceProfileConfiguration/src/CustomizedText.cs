using System;
using System.Collections.Generic;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class CustomizedText
  {
    /// <summary>
    /// The key must be non-null and at most 256 characters; the setter below does not repeat these
    /// checks.
    /// </summary>
    public CustomizedText( string textKey )
    {
      if( textKey == null )
      {
        throw new ArgumentNullException( "textKey" );
      }

      if( textKey.Length > 256 )
      {
        throw new ArgumentOutOfRangeException( "Length must not exceed 256 characters." );
      }

      this._textKey = textKey;
    }

    /// <summary>
    /// Private constructor for deserialisation; it leaves the key null.
    /// </summary>
    private CustomizedText() 
    { }

    /// <summary>
    /// Gets or sets the key which identifies a text to be customized.
    /// </summary>
    public string TextKey
    {
      get { return _textKey; }
      set { _textKey = value; }
    } 

    /// <summary>
    /// Gets or sets the text for the the key which identifies a text to be customized.
    /// </summary>
    public List<LocalizedText> Text
    {
      get{ return _text; }
      set 
      { 
        // Assigning null empties the current list instead of storing null, so Text is never null.
        if( null != value )
        { 
          _text = value;
        } else 
        { 
          _text.Clear(); 
        } 
      }
    }

    /// <summary>
    /// Gets or sets the identifier in case the data object is part of a persistance layer.
    /// </summary>
    public Guid? Id 
    {
      get { return _id; }
      set { _id = value; }
    }

    #region private_section

    private string _textKey;
    private List<LocalizedText> _text = new List<LocalizedText>();
    private Guid? _id;

    #endregion

  }
}
