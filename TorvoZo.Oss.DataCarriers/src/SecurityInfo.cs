using System;
using System.Text;
using System.Xml;

namespace TorvoZo.Oss.DataCarriers
{
	/// <summary>
	/// information about security
	/// </summary>
	/// <remarks>
	/// <c>SecurityInfo</c> represents default information about the security features which are available on a ticket.
	/// </remarks>
	[Serializable()]
	public class SecurityInfo : System.ICloneable
	{

		#region constructors

		/// <summary>
		/// creates a new information about the security features which are available on a ticket
		/// </summary>
		/// <remarks>
		/// this constructor creates a new information about the security features to a none secure ticket
		/// with none security layers.
		/// </remarks>
		public SecurityInfo()
		{
			// set default
			Secure = false;
			// Zero security layers means a ticket made of the label layer only; the total layer
			// count is LayerCount plus one.
			LayerCount = 0;
		}
 
		/// <summary>
		/// creates a new information about the security features which are available on a ticket
		/// </summary>
		/// <param name="secure">
		/// does the ticket implements a security logic beside the physical label layer?!
		/// </param>
		/// <param name="layerCount">
		/// the amount of security layers which are implemented on a ticket
		/// exclusive the label layer, so the value <c>0</c> says
		/// that the ticket consists exactly a label layer only
		/// </param>
		public SecurityInfo(bool secure, int layerCount)
		{
			Secure = secure;
			// The layer count is stored without a range check, so a negative value is accepted
			// here and through the property.
			LayerCount = layerCount;
		}
		#endregion

		#region public properties

		/// <summary>
		/// the amount of security layers which are implemented on a ticket
		/// </summary>
		/// <remarks>
		/// <para>
		/// The total amount of layers which are defined on a ticket
		/// consits the amount of label layers and the amount of security layers.
		/// </para>
		/// <para>
		/// due on these facts you must retrieve 1 to the last known value 
		/// to get the total layer count!
		/// </para>
		/// </remarks>
		public int LayerCount{
			set;
			get;
		}

		/// <summary>
		/// flag shows if the ticket is implementing a security logic or not
		/// </summary>
		public bool Secure {
			set;
			get;
		}
		#endregion

		#region overwritten ToString() method
		public override String ToString()
		{
			StringBuilder sBuilder = new StringBuilder();

			// The type prefix in this text does not match the class name; anything parsing
			// ToString output depends on it as written.
			sBuilder.Append("Bll4.SecurityInfo:");
			sBuilder.Append(" Secure=");
			sBuilder.Append(Secure.ToString());
			sBuilder.Append(" LayerCount=");
			sBuilder.Append(LayerCount.ToString());

			return sBuilder.ToString();
		}
		#endregion

		#region xml
		public void Xml(XmlWriter xmlWriter)
		{
			if (xmlWriter==null)
			{
				throw new ArgumentNullException("xmlWriter");
			}
			// Element and attribute names form the written format; renaming them changes what
			// readers of the XML receive.
			xmlWriter.WriteStartElement("SecurityInfo");
			// Boolean.ToString gives "True" or "False" with a capital letter, not the lowercase
			// xsd boolean form.
			xmlWriter.WriteAttributeString("Secure", Secure.ToString());
			// LayerCount is written without a culture argument, unlike the barcode coordinates, so
			// the current culture formats it.
			xmlWriter.WriteAttributeString("LayerCount", LayerCount.ToString());
			xmlWriter.WriteEndElement();
		}
		#endregion

		#region copy constructor
		/// <summary>
		/// Both fields are value types, so this copy shares nothing with the source.
		/// </summary>
		public SecurityInfo(SecurityInfo obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj", "The specified 'security info' instance must not be a null reference!");

			Secure = obj.Secure;
			LayerCount = obj.LayerCount;
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// The typed Clone and the explicit ICloneable.Clone both go through the copy constructor,
		/// so they always give equal copies.
		/// </summary>
		public SecurityInfo Clone()
		{
			return new SecurityInfo(this);
		}

		object ICloneable.Clone()
		{
			return new SecurityInfo(this);
		}

		#endregion
	}
}
