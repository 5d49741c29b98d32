namespace TorvoZo.CP.KeyProducts
{
	using TorvoZo.CP.KeyProducts.Config;

	using System;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.Text;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Repräsentiert Informationen über einen RFID-Datenträger unter Berücksichtigung der zuvor gelesenen Card-Flags.<para/>
	/// Bewertet wird der Datenträger u.a. hinsichtlich Struktur, Hersteller und Nutzung.
	/// </summary>
	public class DataCarrierInfo
	{
		#region Private members

		/// <summary>
		/// Im Card-Flags unterstützten Single-Cluster ist die Format-Info wie hier im Code definiert codiert.
		/// </summary>
		private const int CardFlagInformationSegmentIdentifier = 1;

		private ulong? uint64Value;

		#endregion Private members

		/// <inheritdoc />
		private DataCarrierInfo()
		{
			RawData = new byte[0];
			InfoFlags = DataCarrierInfoFlags.None;
			Names = new Collection<string>();
			Structure = Structure.Undefined;
			ThermalType = ThermalType.Undefined;
			Format = DataCarrierFormat.Undefined;
			Manufacturer = null;
		}

		/// <summary>
		/// Kurzform legt die Basisspezifikation der Klasse an.
		/// </summary>
		/// <param name="cardFlagBytes">Die Card-Flags als Byte-Array.</param>
		/// <param name="infoFlags">Die Nutzungsmodi.</param>
		private DataCarrierInfo(byte[] cardFlagBytes, DataCarrierInfoFlags infoFlags) : this()
		{
			RawData = cardFlagBytes;
			InfoFlags = infoFlags;
		}

		/// <summary>
		/// Langform legt die Besonderheiten (Zusatzinformationen) der Klasse fest.
		/// </summary>
		/// <param name="cardFlagBytes">Die Card-Flags als Byte-Array.</param>
		/// <param name="infoFlags">Die Nutzungsmodi.</param>
		/// <param name="names">Kartenname, z.B. Keyticket</param>
		/// <param name="structure">Struktur, z.B. Portrait</param>
		/// <param name="thermalType">Thermische Besonderheit, z.B. Thermisch, nicht Thermisch ...</param>
		/// <param name="format">Datenformat, z.B. FlexSpace</param>
		/// <param name="manufacturer">Hersteller</param>
		private DataCarrierInfo(byte[] cardFlagBytes, DataCarrierInfoFlags infoFlags, Collection<string> names, Structure structure,
			ThermalType thermalType, DataCarrierFormat format, DataCarrierManufacturer manufacturer)
			: this(cardFlagBytes, infoFlags)
		{
			Names = names;
			Structure = structure;
			ThermalType = thermalType;
			Format = format;
			Manufacturer = manufacturer;
		}

		#region Properties

		/// <summary>
		/// Gibt die Namen des Datenträgers zurück.
		/// </summary>
		/// <value>Der Namen des Datenträgers.</value>
		public Collection<string> Names { get; private set; }

		/// <summary>
		/// Gibt einen Kurznamen des Datenträgers zurück.
		/// </summary>
		/// <value>Der aus den Namen abgekürzte Kartenname.</value>
		/// <example>
		///		<code lang="C#">
		///			DataCarrierInfo info;
		///			string CompactCardName = info.CompactName;
		///		</code>
		/// </example>
		public string CompactName { get { return GetCompactNameString(Names); } }

		/// <summary>
		/// Gibt die Nutzungsmodi des RFID-Datenträgers zurück.
		/// Grundlage dieser Information ist der gelesene Byte-Header der gelesenen CardFlags.
		/// </summary>
		/// <value>Der Nutzungsmodus des RFID-Datenträgers.</value>
		public DataCarrierInfoFlags InfoFlags { get; private set; }

		/// <summary>
		/// Gibt die Temperatur-Anwendung des RFID-Datenträgers zurück.
		/// Grundlage dieser Information ist der gelesene Byte-Header der gelesenen CardFlags.
		/// </summary>
		/// <value>Die Temperatur-Anwendung des RFID-Datenträgers.</value>
		public ThermalType ThermalType { get; private set; }

		/// <summary>
		/// Gibt die Eigenschaft des Datenträgers an ob er als Portrait- oder Querformat verwendet wird.
		/// Grundlage dieser Information ist der gelesene Byte-Header der gelesenen CardFlags.
		/// </summary>
		/// <value>Die genutzte Ausrichtung des Datenträgers.</value>
		public Structure Structure { get; private set; }

		/// <summary>
		/// Gibt die Hersteller-Information des RFID-Datenträgers zurück.
		/// Grundlage dieser Information ist der gelesene Byte-Header der gelesenen CardFlags.
		/// </summary>
		/// <value>Die Hersteller-Information des RFID-Datenträgers.</value>
		public DataCarrierManufacturer Manufacturer { get; private set; }

		/// <summary>
		/// Gibt die verwendete Tag-Datenformat des RFID-Datenträgers zurück.
		/// Grundlage dieser Information ist der gelesene Byte-Header der gelesenen CardFlags.
		/// </summary>
		/// <value>Das Tag-Datenformat des RFID-Datenträgers.</value>
		public DataCarrierFormat Format { get; private set; }

		/// <summary>
		/// Gibt die CardFlags vollständig als Byte-Array zurück.
		/// Grundlage dieser Information ist der gelesene Byte-Header der gelesenen CardFlags.
		/// </summary>
		/// <value>Das Rohdatenarray des RFID-Datenträgers.</value>
		public byte[] RawData { get; private set; }

		/// <summary>
		/// Gibt die CardFlags als ulong (64-Bit unsigned int) zurück.
		/// </summary>
		public ulong UInt64Value
		{
			get
			{
				if (!uint64Value.HasValue)
				{
					uint64Value = 0;
					for (int i = 0; i < RawData.Length; i++)
					{
						// Big-endian fold: bytes {0x01, 0x02, 0x10, 0x05} give 0x01021005; more
						// than 8 bytes would shift earlier bytes out.
						uint64Value = (uint64Value << 8) + RawData[i];
					}
				}

				return uint64Value.Value;
			}
		}

		#endregion Properties

		#region "Static methods"

		/// <summary>
		/// Erstellt eine neue Instanz von <see cref="DataCarrierInfo"/>.<para/>
		/// Bestimmt dabei die Eigenschaften anhand der gegebenen Eingabedaten for Single- und Multicluster-Card-Flags.
		/// </summary>
		/// <param name="cardFlagBytes">Die Card-Flags als Byte-Array (z.B. für die Abfrage von Thermische Karte / Nicht Thermische Karte).</param>
		/// <returns>Eine Instanz von <see cref="DataCarrierInfo"/>.</returns>
		public static DataCarrierInfo ParseCardFlags(byte[] cardFlagBytes)
		{
			// A null array throws NullReferenceException here rather than ArgumentException.
			if (cardFlagBytes.Length != 1 && cardFlagBytes.Length != 4)
			{
				throw new ArgumentException($"Card flags array size of 1 or 4 bytes expected.", nameof(cardFlagBytes));
			}

			// Inhalte müssen validiert werden
			if (cardFlagBytes.Length == 4 && ((cardFlagBytes[2] >> 4) & 0x0F) != CardFlagInformationSegmentIdentifier)
			{
				throw new ArgumentException($@"Card flags array does not contain the 'Card flag information entry' segment identifier at the expected position. Make sure the array is a valid card flags segment and is passed with the most-significant byte first.");
			}

			// For a 1-byte array only the info flags are set; all other properties keep their
			// Undefined defaults.
			DataCarrierInfoFlags infoFlags = (DataCarrierInfoFlags)(cardFlagBytes[0]);
			if (cardFlagBytes.Length == 1)
			{
				return new DataCarrierInfo(cardFlagBytes, infoFlags);
			}

			ThermalType thermalType = ExtractThermalType(cardFlagBytes);
			Structure structure = ExtractStructure(cardFlagBytes);
			DataCarrierManufacturer manufacturer = ExtractManufacturer(cardFlagBytes);
			DataCarrierFormat format = ExtractFormat(cardFlagBytes);
			Collection<string> cardNameFlexSpace = IdentifyFlexSpaceDataCarrier(manufacturer, thermalType, structure, infoFlags, format);

			return new DataCarrierInfo(cardFlagBytes, infoFlags, cardNameFlexSpace, structure, thermalType, format, manufacturer);
		}

		/// <summary>
		/// Extrahiert den Temperatur-Typ der Karte aus den Card-Flags.<para/>
		/// Card-Flags müssen zulässig sein.
		/// </summary>
		/// <param name="cardFlagBytes">Die Card-Flags als Byte-Array (z.B. für die Abfrage von Thermische Karte / Nicht Thermische Karte).</param>
		/// <returns>Der Temperatur-Typ.</returns>
		private static ThermalType ExtractThermalType(byte[] cardFlagBytes)
		{
			// Aus den CardFlags CF1 bzw. aus dem CF1 des Segments muss der
			// Temperatur-Mode extrahiert werden.
			// Man achte auf die Endianness !
			byte flags = cardFlagBytes[1];

			try
			{
				// Vewendete Byte-Flags sind  11100000
				return (ThermalType)((flags >> 5) & 0b111);
			}
			catch (Exception)
			{
				return ThermalType.Undefined;
			}
		}

		/// <summary>
		/// Extrahiert die Struktur der Karte aus den Card-Flags.<para/>
		/// Card-Flags müssen zulässig sein.
		/// </summary>
		/// <param name="cardFlagBytes">Die Card-Flags als Byte-Array (z.B. für die Abfrage von Thermische Karte / Nicht Thermische Karte).</param>
		/// <returns>Die Struktur.</returns>
		private static Structure ExtractStructure(byte[] cardFlagBytes)
		{
			// Aus den CardFlags CF1 bzw. aus dem CF1 des Segments muss die
			// Struktur extrahiert werden.
			// Man achte auf die Endianness !
			byte flags = cardFlagBytes[1];

			try
			{
				// Vewendete Byte-Flags sind 00011110
				return (Structure)((flags>>1) & 0b1111);
			}
			catch (Exception)
			{
				return Structure.Undefined;
			}
		}

		/// <summary>
		/// Extrahiert das Format der Karte aus den Card-Flags.<para/>
		/// Card-Flags müssen zulässig sein.
		/// </summary>
		/// <param name="cardFlagBytes">Die Card-Flags als Byte-Array (z.B. für die Abfrage von Thermische Karte / Nicht Thermische Karte).</param>
		/// <returns>Die Format.</returns>
		private static DataCarrierFormat ExtractFormat(byte[] cardFlagBytes)
		{
			// Aus den CardFlags CF4 bzw. aus dem CF4 des Segments muss das
			// Format extrahiert werden.
			// Man achte auf die Endianness !
			byte flags = cardFlagBytes[3];

			try
			{
				return (DataCarrierFormat)(flags & 0b111);
			}
			catch (Exception)
			{

				return DataCarrierFormat.Undefined;
			}
		}

		/// <summary>
		/// Extrahiert den Hersteller der Karte aus den Card-Flags.<para/>
		/// Card-Flags müssen zulässig sein.
		/// </summary>
		/// <param name="cardFlagBytes">Die Card-Flags als Byte-Array (z.B. für die Abfrage von Thermische Karte / Nicht Thermische Karte).</param>
		/// <returns>Die Hersteller-Kodierung.</returns>
		private static DataCarrierManufacturer ExtractManufacturer(byte[] cardFlagBytes)
		{
			// Aus den CardFlags CF3 und CF4 bzw. aus dem Segment muss der
			// Hersteller extrahiert werden.
			// Man achte auf die Endianness !
			byte flagsPart1 = (byte)(cardFlagBytes[2] << 2);
			// Manufacturer bits: bits 0 to 2 of the third byte become bits 2 to 4, bits 6 and 7 of
			// the fourth become bits 0 and 1, e.g. 0x15 and 0x80 give 0x16.
			byte flagsPart2 = (byte)(cardFlagBytes[3] >> 6);
			byte manufacturerFlags = (byte)((flagsPart1 & 0x1C) + (flagsPart2 & 0x03));

			DataCarrierManufacturerCode manufacturerCode;

			try
			{
				manufacturerCode = (DataCarrierManufacturerCode)manufacturerFlags;
			}
			catch (Exception)
			{
				manufacturerCode = DataCarrierManufacturerCode.Undefined;
			}

			return new DataCarrierManufacturer(manufacturerCode, manufacturerCode.ToFullString());
		}

		/// <summary>
		/// Ermittelt die Kartennamen eines FlexSpace-RFID-Datenträgers anhand folgender Angaben:<para/>
		/// - Manufacturer,<para/>
		/// - ThermalType,<para/>
		/// - Structure,<para/>
		/// - CardFlag-Infos,<para/>
		/// - Format.
		/// </summary>
		/// <param name="manufacturer">Der Hersteller.</param>
		/// <param name="thermalType">Der Temperatur-Typ.</param>
		/// <param name="structure">Die Struktur.</param>
		/// <param name="infoFlags">Die Nutzungsmodi.</param>
		/// <param name="format">Das Format.</param>
		/// <returns>Collection&lt;string&gt;</returns>
		private static Collection<string> IdentifyFlexSpaceDataCarrier(DataCarrierManufacturer manufacturer, ThermalType thermalType, Structure structure, DataCarrierInfoFlags infoFlags, DataCarrierFormat format)
		{
			// Names are looked up only when both the format and the manufacturer category are
			// FlexSpace; otherwise an empty collection is returned.
			if (format != DataCarrierFormat.FlexSpace)
			{
				return new Collection<string>();
			}

			if (manufacturer.Category != DataCarrierManufacturerCategory.FlexSpace)
			{
				return new Collection<string>();
			}

			return CardNameConfig.FindCardNames(thermalType, structure, infoFlags);
		}

		/// <summary>
		/// Deserialisiert die aus der Ressource extrahierte Konfigurationsdatei.
		/// </summary>
		/// <seealso cref="ConfigSerializer.DeserializeConfigFile{T}(string, string)"/>
		private static FlexSpaceCardNameConfigEntries InitializeDataCarrierInfo()
		{
			return ConfigSerializer.DeserializeConfigFile<FlexSpaceCardNameConfigEntries>(
				Properties.Resources.FlexSpaceCardNameConfigEntries,
				Properties.Resources.FlexSpaceCardNameConfig);
		}

		/// <summary>
		/// Erstellt einen verkürzten Kartennamen.<para/>
		/// Bekannte Namensbestandteile werden durch Kürzel ersetzt, mehrere Namen werden mit " / " verbunden.
		/// </summary>
		/// <param name="names">Exakter Name aus den Card-Flags, z.B. KeyTicketLandscape</param>
		/// <returns>Verkürzter Name, z.B. KTLS</returns>
		private static string GetCompactNameString(Collection<string> names)
		{
			var builder = new StringBuilder();
			bool isFirstRun = true;

			// Keys are used as regex patterns, replaced in insertion order and case-insensitively,
			// e.g. "KeyTicketLandscape" becomes "KTLS".
			Dictionary<string, string> replacementDictionary = new Dictionary<string, string>()
			{
				{"keycard", "KC" },
				{"keyticket", "KT" },
				{"keytix", "KT" },
				{"keywrist", "KW" },
				{"portrait", "PO" },
				{"landscape", "LS" }
			};

			foreach (string name in names)
			{
				var logicString = name.Trim();

				foreach (string regex in replacementDictionary.Keys)
				{
					logicString = Regex.Replace(logicString, regex, replacementDictionary[regex], RegexOptions.IgnoreCase);
				}

				if (!isFirstRun) builder.Append(" / ");
				builder = builder.Append(logicString);
				isFirstRun = false;
			}

			return builder.ToString();
		}

		#endregion "Static methods"

		/// <summary>
		/// Initialized with the other static fields on first use of the type, so an invalid
		/// configuration makes DataCarrierInfo unusable.
		/// </summary>
		private static FlexSpaceCardNameConfigEntries CardNameConfig { get; } = InitializeDataCarrierInfo();
	}
}
