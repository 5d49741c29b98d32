using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace TorvoZo.Common.Trace
{
	/// <summary>
	/// This helper class allows access to configuration parameters for traces. 
	/// As configuration file is used the "appname.exe.config".
	/// </summary>
	public class ConfigHelper 
	{
		#region Private class members

		private int traceBackCapacity; // The capacity of the TraceBack queue declared in the config file.
        private string sectionName = "TorvoZo.Common"; // used in the configuration file (if you want to use an own namespace)
		private XmlDocument xmlDoc = new XmlDocument();

		#endregion

		#region Construction

		public ConfigHelper() {}

		#endregion


		#region Public methods

		/// <summary>
		/// Reads the maximium capacity for the TraceBack queue from the configuration file. 
		/// If this value is not specified, the default 100 will be returned. 
		/// </summary>
		public int GetTraceBackCapacity()
		{
			// Zero marks the value as unread; once set, later calls return the cached value
			// without reading the section again.
			if ( traceBackCapacity == 0 )
			{
				System.Collections.IDictionary traceBackConfig = (System.Collections.IDictionary) 
					ConfigurationManager.GetSection( sectionName + "/tracebackqueue" );

				if (traceBackConfig == null)
				{
					traceBackCapacity = 100;
				}
				else
				{
					// Only a malformed number falls back to 100; other parse failures, such as a
					// value outside the int range, propagate to the caller.
					try
					{
						traceBackCapacity = int.Parse((string) traceBackConfig["capacity"]);
					}
					catch (FormatException)
					{
						traceBackCapacity = 100;
					}
				}
			}
			
			return traceBackCapacity;
		}


        /// <summary>
        /// Reads the 'switches' declared in the section 'system.diagnostics' of the configuration file. 
        /// </summary>
        /// <retuns>
        /// Direct version: 
        ///     Returns an hashtable that has as key the name of the switch and as value the switch itself. 
        ///     All firstly declared switches are removed that be declared with <remove></remove> by the app.config file.
        /// </retuns>
        /// <exception cref="Exception">
        /// May throw an Exception if the configuration file could not read anymore. 
        /// </exception>
        public System.Collections.Generic.Dictionary<string, TraceSwitch> GetTraceSwitches()
        {
            System.Collections.Generic.Dictionary<string, TraceSwitch> traceSwitches = new System.Collections.Generic.Dictionary<string, TraceSwitch>();
			System.Xml.XmlNodeList switchAddNodes;
			System.Xml.XmlNodeList switchRemoveNodes;
			// Reads from the document filled by ReloadConfig; before the first successful load it
			// is empty and an empty dictionary is returned.
			System.Xml.XmlNode traceSwitch = xmlDoc.SelectSingleNode("configuration/system.diagnostics/switches");

			if (traceSwitch != null) 
			{
			
				switchAddNodes = traceSwitch.SelectNodes("add");

				if (switchAddNodes != null) 
				{

					foreach (System.Xml.XmlNode addNode in switchAddNodes) 
					{
						// A missing name or value attribute throws here, outside the try, and ends
						// the whole read.
						string name  = addNode.SelectSingleNode("@name").Value;
						string value = addNode.SelectSingleNode("@value").Value;

						try
						{
                            // Names match case-sensitively; a numeric string also parses, and a
                            // level outside the enum is rejected by the Level setter and caught
                            // below.
                            TraceLevel level = (TraceLevel)Enum.Parse( typeof(TraceLevel), value );
							TraceSwitch traceSwitchObj = new TraceSwitch(name,name);
							traceSwitchObj.Level = level;
							// A repeated name makes Add throw, so the first declaration wins and
							// the repeat is reported as invalid.
							traceSwitches.Add( name, traceSwitchObj );
						}
						catch (Exception ex)
						{
							System.Diagnostics.Trace.WriteLine("Error when processing the TraceSwitch '" + name + "': " + ex.Message );
							System.Diagnostics.Trace.WriteLine("The TraceSwitch '" + name + "' has an invalid value value of '" + value + "'! (only 'Off', 'Error', 'Warning', 'Info' and 'Verbose ' is allowed)");
							System.Diagnostics.Trace.WriteLine("The TraceSwitch '" + name + "' will be ignored!");
							System.Diagnostics.Trace.Flush();
						}
					}
				
					// Removals run after all additions, so a remove deletes the switch wherever it
					// stands in the file.
					switchRemoveNodes = traceSwitch.SelectNodes("remove");

					if (switchRemoveNodes != null) 
					{

						foreach (System.Xml.XmlNode removeNode in switchRemoveNodes) 
						{
							try
							{
								string name = removeNode.SelectSingleNode("@name").Value;
								if ( traceSwitches.ContainsKey(name) )
								{
									traceSwitches.Remove( name );
								}
							}
							catch {}
						}
					}
				}
			}
			return traceSwitches;
        }

		/// <summary>
		/// Reloads the configuration file and replaces all application settings.
		/// </summary>
		public void ReloadConfig()
		{
			string configFilePath = ConfigurationManager.OpenExeConfiguration( ConfigurationUserLevel.None ).FilePath;
			// When the file is absent the previously loaded document stays in place.
			if ( File.Exists( configFilePath ) ) 
			{
				xmlDoc.Load( configFilePath );
			}
		}


		/// <summary>
		/// Reads the string value of the specified xmlNode object. 
		/// </summary>
		/// <param name="node">XmlNode object</param>
		/// <param name="attributeName">The name of the attribute that specifies the property value.</param>
		/// <returns>Returns a string value.</returns>
		/// <exception cref="System.Configuration.ConfigurationErrorsException">
		/// Is thrown is if the specified attribute name could not be found in the xmlNode object.
		/// </exception>
		public string GetStringValue( XmlNode node, string attributeName )
		{
			XmlNode attributeNameNode = node.Attributes.GetNamedItem( attributeName );

			if ( attributeNameNode == null )  // attribute not defined
			{
				throw new ConfigurationErrorsException("Attribute with name " + attributeName + " not found!");
			}

			return attributeNameNode.Value;
		}

		#endregion

	}
}
