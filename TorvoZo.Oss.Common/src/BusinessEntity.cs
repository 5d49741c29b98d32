// Written from its callers (the first commit names it but does not hold it): the base of the
// entities (addresses, contacts) that tell when one of their properties changes.
using System;
using System.ComponentModel;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Base class of business entities; raises PropertyChanged for each property a subclass sets.
	/// </summary>
	[Serializable]
	public abstract class BusinessEntity : INotifyPropertyChanged
	{
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
