/*
 * Describes one kind of ticket medium: its identity, display texts, media type, whether it is
 * erasable or fanfold, and its print and erase intensities. Each constructor fills a different
 * subset of these values, and the rest keep their field defaults. ToString gives a one-line
 * summary.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Common.Ticketing
{
  [Serializable]
  public class TicketMedia
  {
    #region private fields

    /// <summary>
    /// Each instance gets a fresh identifier unless the constructor that takes an id supplies one.
    /// There is no setter, so the id cannot change after construction.
    /// </summary>
    private Guid _id = System.Guid.NewGuid();
    private String _name = String.Empty;
    private String _description = String.Empty;
    private String _abbreviation = String.Empty;
    private TicketMediaType _ticketMediaType;
    private bool _erasable;
    private bool _fanfold;
    /// <summary>
    /// Both intensities start at 100. Only the full constructor or the setters change them.
    /// </summary>
    private decimal _printIntensity = 100;
    private decimal _eraseIntensity = 100;

    #endregion

    #region public properties

    public Guid Id
    {
      get { return _id; }
    }

    /// <summary>
    /// Name, Description and Abbreviation reject null in their setters, but an empty string is
    /// accepted.
    /// </summary>
    public String Name
    {
      get { return _name; }
      set 
      {
        if (value == null)
          throw new ArgumentNullException("value");
        
        _name = value; 
      }
    }

    public String Description
    {
      get { return _description; }
      set 
      {
        if (value == null)
          throw new ArgumentNullException("value");

        _description = value;
      }
    }

    public String Abbreviation
    {
      get { return _abbreviation; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value");

        _abbreviation = value;
      }
    }

    public TicketMediaType TicketMediaType
    {
      get { return _ticketMediaType; }
      set { _ticketMediaType = value; }
    }

    public bool Erasable
    {
      get { return _erasable; }
      set { _erasable = value; }
    }

    public bool Fanfold
    {
      get { return _fanfold; }
      set { _fanfold = value; }
    }

    public decimal PrintIntensity
    {
      get {return _printIntensity;}
      set {_printIntensity = value;}
    }

    public decimal EraseIntensity
    {
      get { return _eraseIntensity; }
      set { _eraseIntensity = value; }
    }

    #endregion

    #region constructors

    public TicketMedia()
    {
    }

    public TicketMedia(String name, String description, TicketMediaType ticketMediaType)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      if (description == null)
        throw new ArgumentNullException("description");

      _name = name;
      _description = description;
      _ticketMediaType = ticketMediaType;
    }

    /// <summary>
    /// Uses the enum member's name as both name and description; a member named X gives Name and
    /// Description "X".
    /// </summary>
    public TicketMedia(TicketMediaType ticketMediaType)
    {
      _name = ticketMediaType.ToString();
      _description = ticketMediaType.ToString();
      _ticketMediaType = ticketMediaType;
    }

    public TicketMedia(String name, String description, String abbreviation
      , TicketMediaType ticketMediaType, bool erasable, bool fanFold)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      if (description == null)
        throw new ArgumentNullException("description");

      if (abbreviation == null)
        throw new ArgumentNullException("abbreviation");

      _name = name;
      _description = description;
      _abbreviation = abbreviation;
      _ticketMediaType = ticketMediaType;
      _erasable = erasable;
      _fanfold = fanFold;
    }

    /// <summary>
    /// Rebuilds a medium with a known id, and it is the only constructor that sets the intensities.
    /// </summary>
    public TicketMedia(Guid id, String name, String description, String abbreviation
      , TicketMediaType ticketMediaType, bool erasable, bool fanFold, decimal printIntensity, decimal eraseIntensity)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      if (description == null)
        throw new ArgumentNullException("description");

      _id = id;
      _name = name;
      _description = description;
      _abbreviation = abbreviation;
      _ticketMediaType = ticketMediaType;
      _erasable = erasable;
      _fanfold = fanFold;
      _printIntensity = printIntensity;
      _eraseIntensity = eraseIntensity;
    }
    #endregion

    /// <summary>
    /// Erase details appear only for erasable media. A non-erasable medium named A with default
    /// print intensity gives "TicketMedia { Name='A' TicketMediaType=&lt;type&gt;
    /// PrintIntensity=100}".
    /// </summary>
    public override String ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("TicketMedia {");
      sb.Append(" Name='");
      sb.Append(_name);
      sb.Append("'");
      sb.Append(" TicketMediaType=");
      sb.Append(_ticketMediaType.ToString());
      sb.Append(" PrintIntensity=");
      sb.Append(_printIntensity.ToString());
      if (_erasable)
      {
      sb.Append(" Erasable=");
      sb.Append(_erasable.ToString());
      sb.Append(" EraseIntensity=");
      sb.Append(_eraseIntensity.ToString());
      }
      sb.Append("}");
      return sb.ToString();
    }
  }
}
