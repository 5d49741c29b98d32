namespace TorvoZo.CP.KeyProducts
{
	using TorvoZo.CP.KeyProducts.Config;

	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;

	using XmlSchema = System.Xml.Schema.XmlSchema;

	/// <summary>
	/// Definiert Instanzeigenschaften und Methoden für Informationen zum RFID-Technologieyp.
	/// </summary>
	[Serializable]
	public class ChipIDInfo
	{
		/// <summary>
		/// Für _klassenübergreifende_ Verwendung nicht feststehende Konfigurationen.
		/// </summary>
		private static ChipIDInfoConfigEntries config;

		/// <summary>
		/// Für _klassenübergreifende_ Verwendung verfügbare Liste aller ChipID-Informationen.
		/// </summary>
		private static Dictionary<int, ChipIDInfo> chipIDDictionary;

		/// <summary>
		/// Für _klassenübergreifende_ Verwendung.
		/// </summary>
		static ChipIDInfo()
		{
			// Runs once per AppDomain before the first use of the type; a failing schema
			// validation here makes every later access to the class throw
			// TypeInitializationException.
			DeserializeChipIDInfoConfig();
		}

		/// <inheritdoc />
		protected ChipIDInfo(ChipIDInfo info)
		{
			// A null source leaves Name null, ChipID zero and RFIDTechnology at its default value
			// instead of throwing.
			if (info == null)
			{
				return;
			}

			Name = info.Name;
			ChipID = info.ChipID;
			RFIDTechnology = info.RFIDTechnology;
		}

		/// <inheritdoc />
		protected ChipIDInfo()
		{ }

		/// <summary>
		/// Gibt die verfügbaren Chip-ID Informationen zurück.
		/// </summary>
		/// <value>Die verfügbaren Chip-ID Informationen.</value>
		public static Dictionary<int, ChipIDInfo> AvailableChipIDs
		{
			get
			{
				// Built lazily on first read from the deserialized config; the check is not
				// synchronized, so two threads may each build a dictionary and one result is
				// discarded.
				if (chipIDDictionary == null)
				{
					chipIDDictionary = new Dictionary<int, ChipIDInfo>();
					foreach (ChipIDInfoConfig entry in config.ChipIDInfoConfigs)
					{
						// Dictionary.Add throws ArgumentException if two config entries share a
						// ChipID, so IDs in the embedded configuration must be unique.
						chipIDDictionary.Add(entry.ChipID, new ChipIDInfo(entry));
					}
				}

				return chipIDDictionary;
			}
		}

		#region Properties

		/// <summary>
		/// Gibt die Chip-ID in Dezimalschreibweise zurück.
		/// </summary>
		/// <value>Die Chip-ID in Dezimalschreibweise.</value>
		[XmlElement(ElementName = "ChipID")]
		public int ChipID { get; set; }

		/// <summary>
		/// Gibt den Namen des Chip-ID zurück.
		/// </summary>
		/// <value>Der Name des Chip-ID.</value>
		[XmlElement(ElementName = "Name")]
		public string Name { get; set; }

		/// <summary>
		/// Gibt die Angabe für den technischen Hintergrund des RFID-Chips an.
		/// </summary>
		public DataCarrierTechnology RFIDTechnology { get; set; }

		#endregion Properties

		/// <summary>
		/// Gibt die Chip-ID-Informationen hinter dem angefragten Chip-ID zurück.
		/// </summary>
		/// <returns>Die Chip-ID-Informationen hinter dem angefragten Code oder <see langword="null"/> wenn die Information nicht verfügbar ist.</returns>
		/// <param name="chipID">Der Chip-ID für den die Informationen angefragt werden.</param>
		public static ChipIDInfo Find(int chipID)
		{
			// Linear scan over the dictionary; returns null when no entry has the given key.
			foreach (var chipIDInfo in AvailableChipIDs)
			{
				if (chipIDInfo.Key == chipID)
				{
					return chipIDInfo.Value;
				}
			}

			return null;
		}

		/// <summary>
		/// Die Konfiguration ChipIDInfoConfigEntries wird gegen ihr Schema ChipIDInfoConfig validiert.
		/// Beide liegen als Ressource vor.<para/>
		/// Bei erfolgreicher Validierung wird sie in einem Objekt vom Typ ChipIDInfoConfigEntries deserialisiert
		/// und das Objekt in der statischen Variablen config gespeichert.
		/// </summary>
		/// <exception cref="XmlSchemaException">Wenn die Validierung scheitert.</exception>
		/// <exception cref="InvalidOperationException">Wenn die XML nicht deserialisiert werden kann.</exception>
		private static void DeserializeChipIDInfoConfig()
		{
			// Die Konfiguration ChipIDInfoConfigEntries
			// muss gegen ihr Schema validiert werden können.
			XmlReaderSettings settings = new XmlReaderSettings();

			// Füge der XmlReaderSettings.Schemas eine passende Schemakonfiguration hinzu.
			settings.Schemas.Add(XmlSchema.Read(
				new XmlTextReader(new StringReader(Properties.Resources.ChipIDInfoConfig)),
				null));

			settings.ValidationType = ValidationType.Schema;
			// Any validation message, warning or error, is rethrown, so the configuration must
			// match its schema exactly or the type initializer fails.
			settings.ValidationEventHandler += (s, e) =>
			{
				throw e.Exception;
			};

			// FromTypes returns one serializer per given type; index zero is the one for
			// ChipIDInfoConfigEntries.
			XmlSerializer serializer = XmlSerializer.FromTypes(new Type[] { typeof(ChipIDInfoConfigEntries) })[0];

			using (var stringReader = new StringReader(Properties.Resources.ChipIDInfoConfigEntries))
			using (XmlReader reader = XmlReader.Create(stringReader, settings))
			{
				config = (ChipIDInfoConfigEntries)serializer.Deserialize(reader);
			}
		}
	}
}
