using System;

namespace TorvoZo.Oss.Common.Time
{
  /// <summary>
  /// all Time Period subclasses derive from this abstract class
  /// </summary>
  /// <remarks>warning:
  /// do not use an static instances based on this type! All derived classes must be one-shot only or be immutable susch as <see cref="AnyTimePeriod"/>
  /// it has no meaning to store a reference in the file or database (XML serialization issue), because do not reference in database.
  /// </remarks>
  [Serializable]
  public abstract class TimePeriod: ICloneable
  {

    #region private fields
    private String name;
    private String description;
    #endregion

    /// <summary>checks if passed datetime value lies within this time period (or period template)</summary>
    /// <remarks><pre>
    /// complexity: O(n) - worst case for AndTimePeriodNode 
    ///             O(1) - all Period Types (without AnyTimePeriod)
    ///             
    /// avgComplexity: O(n/2) for AndTimePeriodNode
    ///                O(1) for all Period Types (without AnyTimePeriod)
    /// </pre></remarks>
    public abstract bool IsIncluding (DateTime dateTime);


    /// <summary>checks if passed datetime value lies within this time period template with passed offset</summary>
    /// <remarks><pre>
    /// complexity: O(n) - worst case for AndTimePeriodNode 
    ///             O(1) - all Period Types (without AnyTimePeriod)
    ///             
    /// avgComplexity: O(n/2) for AndTimePeriodNode
    ///                O(1) for all Period Types (without AnyTimePeriod)
    /// </pre></remarks>
    public abstract bool IsIncluding(DateTime dateTime, TimeSpan dayOffset);
    
    /// <summary>
    /// there can be more the one time period item with the same name. 
    /// </summary>
    public Guid Id { get; set; }

    #region ctors

    /// <summary>
    /// forbid direct instance. required for inheritance support (hide the default ctor 
    /// to prevent direct creation of this instances. 
    /// </summary>
    protected TimePeriod()
    {
    }

    /// <summary>
    /// Neither value is checked for null; ToString falls back when both are empty.
    /// </summary>
    protected TimePeriod(String name, String description)
    {
      this.name  = name;
      this.description  = description;
    }

    /// <summary>
    /// copy ctor
    /// </summary>
    protected TimePeriod(TimePeriod other)
    {
      if (other == null)
        throw new ArgumentNullException("other", "specified object must not be a null reference!");

      this.name = other.name;
      this.description = other.description;
    }
    #endregion
   
    /// <summary>
    /// Shows the name, or else the description, or else the type name.
    /// </summary>
    public override String ToString()
    {
      if (!String.IsNullOrEmpty(name))
        return name;
      
      if (!String.IsNullOrEmpty(description))
        return description;

      return base.ToString();
    }
    public String Name
    {
      get { return name; }
      set { name = value; }
    }


    public String Description
    {
      get { return description; }
      set { description = value; }
    }


    /// <summary>returns a clone of the object; the base implementation returns the instance itself</summary>
    /// <remarks>not abstract, to allow inheritance w/o clone functionality.</remarks>
    public virtual object Clone()
    {
      // The base returns the same instance, so a subclass that does not override Clone shares
      // state with its clones.
      return this;
    }
  }
}
