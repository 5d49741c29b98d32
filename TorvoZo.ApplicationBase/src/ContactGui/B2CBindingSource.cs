using System.ComponentModel;
using System.Windows.Forms;

using TorvoZo.Oss.Contacts;


namespace TorvoZo.ApplicationBase.ContactGui
{
  /// <summary>
  /// Contacts match by Id, so a different instance with the same Id is found.
  /// </summary>
  public class B2CBindingSource : BindingSource
  {

    /// <summary>
    /// DO NOT REMOVE. This ctor is required by the .NET Framework. 
    /// </summary>
    public B2CBindingSource(IContainer container) : base(container)
    {
    }

    /// <summary>
    /// Indicates if contact value already exists
    /// </summary>
    public override bool Contains(object value)
    {
      bool contains = false;

      Contact contact = value as Contact;
      // Null or a non-Contact value is never reported as present.
      if (contact == null)
      {
        return false;
      }

      foreach (Contact b2c in this)
      {
        if (b2c.Id == contact.Id)
        {
          contains = true;
        }
      }
      return contains;
    }


    /// <summary>
    /// Determine the index of the first occurence of the value is then found.
    /// </summary>
    public override int IndexOf(object value)
    {
      Contact contact = value as Contact;
      if (contact == null)
      {
        return -1;
      }

      // Starts at -1 so the first contact gets index 0.
      int i = -1;
      foreach (Contact b2c in this)
      {
        i++;
        if (b2c.Id == contact.Id)
        {
          return i;
        }
      }
      return -1;
    }


    private void InitializeComponent()
    {
      ((ISupportInitialize)(this)).BeginInit();
      ((ISupportInitialize)(this)).EndInit();
    }

  }
}
