using System;

namespace TorvoZo.Oss.Devices {
  /// <summary>
  /// A filter to use in the open/save file dialog boxs
  /// Allows easy setting the filter and also setting the "filter description"
  /// i.e. your filter would be 
  /// "Read & write (*.BCR;*.*)|*.BCR;*.*|Read Only(*.BCR)|*.BCR" if you were using
  /// FileOpenDialog.Filter - normally the description section would be the same 
  /// as the filter but o.c some people like to see pretty descriptions in these 
  /// "filter strings".
  /// </summary>
  public class FileFilter {

    public FileFilter() {
      this.Description = "Any file (*.*)";
      this.FilterPattern = "*.*";
    }

    public FileFilter(string description, string pattern) {
      // An empty string is rejected with ArgumentNullException just like null.
      if (string.IsNullOrEmpty(description)) {
        throw new ArgumentNullException("description");
      }
      if (string.IsNullOrEmpty(pattern)) {
        throw new ArgumentNullException("pattern");
      }
      this.Description = description;
      this.FilterPattern = pattern;
    }

    public string Description { get; set; }

    public string FilterPattern { get; set; }

    /// <summary>
    /// Gives the "description|pattern" form FileDialog.Filter expects. The default gives "Any file
    /// (*.*)|*.*".
    /// </summary>
    public override string ToString() {
      return this.Description + "|" + this.FilterPattern;
    }
  }
}
