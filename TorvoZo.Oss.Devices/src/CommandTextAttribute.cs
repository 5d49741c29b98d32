using System;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Implements Enumeration Attribute functionality.
  /// <para>Applying a CommandTextAttribute to a Enumeration type member
  /// will 'tag' that member with the attached text information.</para>
  /// <para>Usage example: a command protocol needs a human readable
  /// textual representation for various command codes. Instead of
  /// implementing a specific type or list holding all possible codes
  /// a Enumeration type which is tagged with the textual information
  /// can be implemented and can be queried by calling the GetText()
  /// method.</para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, AllowMultiple=false)]
  public sealed class CommandTextAttribute : Attribute
  {
    private string _text = string.Empty;

    public CommandTextAttribute(string text)
    {
      // An empty string is rejected too, although the exception type names only null.
      if (string.IsNullOrEmpty(text))
      {
        throw new ArgumentNullException("text");
      }
      _text = text;
    }

    /// <summary>
    /// Uses the first matching attribute; members without one return an empty string.
    /// </summary>
    public static string GetText(Enum value)
    {
      // Works only for a single named member; a combined flags value or an undefined value has no
      // field, so GetField returns null and this line throws.
      CommandTextAttribute[] atts = (CommandTextAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(CommandTextAttribute), false);
      if (atts.Length == 0)
      {
        return string.Empty;
      }
      // return attached text
      return atts[0].Text;
    }

    public string Text
    {
      get
      {
        return _text;
      }
    }

  }
}
