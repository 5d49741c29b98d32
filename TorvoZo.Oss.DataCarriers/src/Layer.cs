/*
 * Abstract base for the ticket layers, holding the LayerAction they all share. Xml writes an "L"
 * element in three steps (start, contents, end). Subclasses extend XmlContents by calling the base
 * first, so Type and Action come ahead of their own attributes. The XmlInclude list lets
 * XmlSerializer handle the listed subclasses through a Layer reference.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;

namespace TorvoZo.Oss.DataCarriers
{
	[Serializable()]
	[XmlInclude(typeof(MagnetLayer))]
	[XmlInclude(typeof(BarcodeLayer))]
	[XmlInclude(typeof(RFLayer))]
	[XmlInclude(typeof(FreeSpaceLayer))]
	[XmlInclude(typeof(MifareLayer))]
	public abstract class Layer : ICloneable
	{
		#region constructors
		protected Layer()
		{
		}

		protected Layer(Layer obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj", "specified object must not be a null reference!");

			_layerAction = obj._layerAction;
		}
		#endregion

		#region public members
		
		public LayerAction LayerAction
		{
			set{ _layerAction = value; }
			get{ return _layerAction; }
		}
		#endregion

		#region private members
		private LayerAction _layerAction;
		#endregion

		#region ICloneable Members
		public abstract object Clone();
		#endregion

		#region xml
		public void Xml(XmlWriter xmlWriter)
		{
			if (xmlWriter==null)
			{
				throw new ArgumentNullException("xmlWriter");
			}
			XmlStartLayer(xmlWriter);
			XmlContents(xmlWriter);
			XmlEndLayer(xmlWriter);
		}
		protected virtual void XmlStartLayer(XmlWriter xmlWriter)
		{
			xmlWriter.WriteStartElement("L");
		}
		protected virtual void XmlEndLayer(XmlWriter xmlWriter)
		{
			xmlWriter.WriteEndElement();
		}
		protected virtual void XmlContents(XmlWriter xmlWriter)
		{
			// Type is the runtime class name, so a BarcodeLayer writes "BarcodeLayer".
			xmlWriter.WriteAttributeString("Type", GetType().Name);
			xmlWriter.WriteAttributeString("Action", _layerAction.ToString());
		}
		#endregion
	}
}
