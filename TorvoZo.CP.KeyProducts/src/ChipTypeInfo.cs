namespace TorvoZo.CP.KeyProducts
{
	using TorvoZo.CP.KeyProducts.Config;

	using System;
	using System.Collections.ObjectModel;
	using System.Linq;

	/// <summary>
	/// Definiert statische Methoden für alle verfügbaren RFID Chip Technologien
	/// als Basisklasse für Technologien-spezifische Chip-Informationen.
	/// </summary>
	public static class ChipTypeInfo
	{
		/// <summary>
		/// Die Chip-Typ-Konfiguration für EPC Class 1 Gen 2.
		/// </summary>
		private static ChipTypeConfigEntries epcClass1Gen2ChipTypeConfigurations;

		/// <summary>
		/// Die Chip-Typ-Konfiguration für ISO 14443A.
		/// </summary>
		private static ChipTypeConfigEntries iso14443AChipTypeConfigurations;

		/// <summary>
		/// Die Chip-Typ-Konfiguration für ISO 15693.
		/// </summary>
		private static ChipTypeConfigEntries iso15693ChipTypeConfigurations;

		/// <summary>
		/// Für _klassenübergreifende_ Verwendung.
		/// </summary>
		static ChipTypeInfo()
		{
			// Order matters only in that each call fills its own static field; any exception here
			// fails the whole type initializer for all three technologies.
			DeserializeIso14443ChipTypeConfigFile();
			DeserializeIso15693ChipTypeConfigFile();
			DeserializeEpcClass1Gen2ChipTypeConfigFile();
		}

		/// <summary>
		/// Deserialisiert die gegebene Konfigurationsdatei.
		/// </summary>
		/// <param name="stringResource">Ressource der der zu deserialisierenden Konfigurations-Datei.</param>
		/// <returns>Das aus der Datei deserialisierte Objekt.</returns>
		/// <exception cref="ArgumentException">
		/// Wenn der gegebene Konfigurationsstring leer oder ungültig ist.<para/>
		/// Wenn die Konfigurationsdatei mit ihrem Schema nicht validiert werden kann.
		/// </exception>
		private static ChipTypeConfigEntries DeserializeChipTypeConfigFile(string stringResource)
		{
			// Validates against the shared ChipTypeConfig schema, then links every chip type back
			// to its technology and manufacturer before the result is stored.
			return AddCyclicReferences(
				ConfigSerializer.DeserializeConfigFile<ChipTypeConfigEntries>(
					stringResource,
					Properties.Resources.ChipTypeConfig));
		}

		/// <summary>
		/// Gibt die Referenzen der Konfigurations-Objektebenen
		/// der gegebenen Konfiguration in einander zurück.
		/// Als Eingabe wird die serialisierte und validierte Konfiguration erwartet.
		/// </summary>
		/// <param name="input">Die Eingabe für die validierte Konfiguration.</param>
		/// <returns>Die Ausgabe mit den auf einander verweisenden Ebenen.</returns>
		/// <remarks>
		/// Im Ergebnis verweist jede Chip-Typ-Konfiguration auf ihre Technologie und ihren Hersteller.
		/// </remarks>
		private static ChipTypeConfigEntries AddCyclicReferences(ChipTypeConfigEntries input)
		{
			for (int tech = 0; tech < input.RFIDTechnologies.Count; tech++)
			{
				TechnologyConfig technology = input.RFIDTechnologies[tech];

				// UHF technologies carry EPC Class 1 Gen 2 manufacturers; every other technology
				// code is treated as ISO 7816 coded with ISO 14443A and ISO 15693 chip lists.
				if (technology.Code != DataCarrierTechnology.UHF)
				{
					for (int man = 0; man < technology.Iso7816Manufacturers.Count; man++)
					{
						Iso7816ChipManufacturerConfig manufacturer = technology.Iso7816Manufacturers[man];

						for (int chip = 0; chip < manufacturer.Iso14443AChipTypeConfigs.Count; chip++)
						{
							Iso14443AChipTypeInfoConfig chipTypeInfo = manufacturer.Iso14443AChipTypeConfigs[chip];
							// New wrapper objects are created per chip, so chip entries do not
							// share Technology or Manufacturer instances.
							chipTypeInfo.Technology = new Technology(technology);
							chipTypeInfo.Manufacturer = new Iso7816Manufacturer(manufacturer);
						}
						for (int chip = 0; chip < manufacturer.Iso15693ChipTypeConfigs.Count; chip++)
						{
							Iso15693ChipTypeInfoConfig chipTypeInfo = manufacturer.Iso15693ChipTypeConfigs[chip];
							chipTypeInfo.Manufacturer = new Iso7816Manufacturer(manufacturer);
							chipTypeInfo.Technology = new Technology(technology);
						}
					}
				}
				else
				{
					for (int man = 0; man < technology.EpcClass1Gen2Manufacturers.Count; man++)
					{
						EpcClass1Gen2ChipManufacturerConfig manufacturer = technology.EpcClass1Gen2Manufacturers[man];
						for (int chip = 0; chip < manufacturer.EpcClass1Gen2ChipTypeConfigs.Count; chip++)
						{
							EpcClass1Gen2ChipTypeInfoConfig chipTypeInfo = manufacturer.EpcClass1Gen2ChipTypeConfigs[chip];
							chipTypeInfo.Manufacturer = new EpcClass1Gen2Manufacturer(manufacturer);
							chipTypeInfo.Technology = new Technology(technology);
						}
					}
				}
			}

			return input;
		}

		#region EpcClass1Gen2

		/// <summary>
		/// Gibt die anhand der gegebenen Informationen ermittelten Ultra-High-Frequency (UHF) RFID Chip Informationen zurück.<para/>
		/// Basierend auf der hinterlegten Konfigurationsdatei können auch detaillierte Informationen zum Chip ermittelt werden.
		/// </summary>
		/// <param name="serialNumber">Eine genutzte Seriennummer entweder als 8 (UID), 16 (UID/TID), 24 (EPC) oder 52 Zeichen Hexadezimalstring.</param>
		/// <returns>Chip-Informationen aus der technologiespezifischen Konfiguration.</returns>
		/// <exception cref="ArgumentException">
		/// Wenn der gegebene Hexadezimalzeicken nicht die erwartete Anzahl von Zeichen enthält.
		/// </exception>
		/// <exception cref="FormatException">
		/// Wenn der gegebene Hexadezimalzeichenkette nicht konvertiert werden konnte.
		/// </exception>
		public static EpcClass1Gen2ChipTypeInfo GetEpcClass1Gen2ChipTypeInformation(string serialNumber)
		{
			// Konvertiert den KeyProducts DLL interne HEX-String in ein ulong-Datenobjekt
			ulong parsedKeyProductsSerialNumber = 0;
			string tempString;
			// A null serial number skips parsing and looks up TID zero.
			if (serialNumber != null)
			{
				switch (serialNumber.Length)
				{
					case 8:
						// 4 byte UID
						tempString = serialNumber + "00000000";
						break;
					case 16:
						// 8 byte UID/TID
						tempString = serialNumber;
						break;
					case 24:
					case 52:
						// 12 byte EPC Code
						tempString = serialNumber.Substring(0, 16);
						break;
					default:
						throw new ArgumentException("The serial number has an invalid length!", nameof(serialNumber));
				}

				// Convert.ToUInt64 with base 16 throws FormatException on non-hex characters.
				parsedKeyProductsSerialNumber = Convert.ToUInt64(tempString, 16);
			}

			return  GetEpcClass1Gen2ChipTypeInformation(parsedKeyProductsSerialNumber);
		}

		/// <summary>
		/// Gibt die anhand der gegebenen Informationen ermittelten Ultra-High-Frequency (UHF) RFID Chip Informationen zurück.<para/>
		/// Basierend auf der hinterlegten Konfigurationsdatei können auch detaillierte Informationen zum Chip ermittelt werden.
		/// </summary>
		/// <param name="serialNumber">Die Seriennummer (TID).</param>
		/// <returns>Chip-Informationen aus der technologiespezifischen Konfiguration.</returns>
		public static EpcClass1Gen2ChipTypeInfo GetEpcClass1Gen2ChipTypeInformation(ulong serialNumber)
		{
			// Returns the first chip type whose MatchesTid gives a result, so configuration order
			// decides between overlapping entries; null when none matches.
			foreach (TechnologyConfig technology in epcClass1Gen2ChipTypeConfigurations.RFIDTechnologies)
			{
				foreach (EpcClass1Gen2ChipManufacturerConfig manufacturer in technology.EpcClass1Gen2Manufacturers)
				{
					foreach (EpcClass1Gen2ChipTypeInfoConfig chipTypeInfo in manufacturer.EpcClass1Gen2ChipTypeConfigs)
					{
						var epcClass1Gen2ChipTypeInfo = chipTypeInfo.MatchesTid(serialNumber);
						if (epcClass1Gen2ChipTypeInfo != null) return epcClass1Gen2ChipTypeInfo;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Deserialisiert die aus der Ressource extrahierte Konfigurationsdatei.
		/// Nach der Validierung des Deserialisationsergebnis wird es in den Member "epcClass1Gen2ChipTypeConfigurations" geschrieben.
		/// </summary>
		/// <seealso cref="DeserializeChipTypeConfigFile(string)"/>
		private static void DeserializeEpcClass1Gen2ChipTypeConfigFile()
		{
			epcClass1Gen2ChipTypeConfigurations = DeserializeChipTypeConfigFile(Properties.Resources.EpcClass1Gen2ChipTypeConfigEntries);
		}

		#endregion EpcClass1Gen2

		#region Iso14443

		/// <summary>
		///	Definiert die referenzierten Bits der ISO-14443 UID Größen.
		/// </summary>
		private enum UIDSizeCodes
		{
			/// <summary>
			/// The two ATQA bits 7 and 6 select the UID size; the value 0b11 is rejected by the
			/// caller.
			/// </summary>
			Single = 0b00,
			Double = 0b01,
			Triple = 0b10
		}

		/// <summary>
		/// Gibt die Collection von ISO-14443-Anticollision Chip-Informationen zurück die den gegebenen
		/// UID-Eingabeparametern entsprechen.<para/>
		/// </summary>
		/// <param name="uid">Die KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos.<para/></param>
		/// <param name="selectAcknowledge">Select Acknowledge Response Code Byte.</param>
		/// <param name="answerToRequestTypeA">Der ATQA-Wert.</param>
		/// <returns>Die Liste der passend konfigurierten Chip-Informationen.</returns>
		/// <exception cref="ArgumentException">
		/// Wenn der gegebene ATQA Eingabeparameter ungültig ist.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Wenn der KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos nicht parsbar ist.
		/// </exception>
		public static Collection<Iso14443AChipTypeInfo> GetIso14443ChipTypeInformation(decimal uid, byte selectAcknowledge, ushort answerToRequestTypeA)
		{
			return GetIso14443ChipTypeInformation(uid, selectAcknowledge, answerToRequestTypeA, new byte[0]);
		}

		/// <summary>
		/// Gibt die Collection von ISO-14443-Anticollision Chip-Informationen zurück die den gegebenen
		/// UID-Eingabeparametern entsprechen.<para/>
		/// </summary>
		/// <param name="uid">Die KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos.<para/></param>
		/// <param name="selectAcknowledge">Select Acknowledge Response Code Byte.</param>
		/// <param name="answerToRequestTypeA">Der ATQA-Wert.</param>
		/// <param name="historicalCharacterBytes">Das Byte-Array der historical Bytes aus der ATS-Antwort.</param>
		/// <returns>Die Liste der passend konfigurierten Chip-Informationen.</returns>
		/// <exception cref="ArgumentException">
		/// Wenn der gegebene ATQA Eingabeparameter ungültig ist.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Wenn der KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos nicht parsbar ist.
		/// </exception>
		public static Collection<Iso14443AChipTypeInfo> GetIso14443ChipTypeInformation(decimal uid, byte selectAcknowledge, ushort answerToRequestTypeA, byte[] historicalCharacterBytes)
		{
			return GetIso14443ChipTypeInformation(uid, selectAcknowledge, answerToRequestTypeA, historicalCharacterBytes, null, null);
		}

		/// <summary>
		/// Gibt die Collection von ISO-14443-Anticollision Chip-Informationen zurück die den gegebenen
		/// UID-Eingabeparametern entsprechen.<para/>
		/// </summary>
		/// <param name="uid">Die KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos.<para/></param>
		/// <param name="selectAcknowledge">Select Acknowledge Response Code Byte.</param>
		/// <param name="answerToRequestTypeA">Der ATQA-Wert.</param>
		/// <param name="historicalCharacterBytes">Das Byte-Array der historical Bytes aus der ATS-Antwort.</param>
		/// <param name="versionBytes">Ein optionaler Wert der die Chip-Version angibt.</param>
		/// <param name="canDeselectVirtualCard">Optional wird das Tag auf Basis der gegebenen Eigenschaft zur virtual card deselection gefiltert.</param>
		/// <returns>Die Liste der passend konfigurierten Chip-Informationen.</returns>
		/// <exception cref="ArgumentException">
		/// Wenn der gegebene ATQA Eingabeparameter ungültig ist.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Wenn der KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos nicht parsbar ist.
		/// </exception>
		public static Collection<Iso14443AChipTypeInfo> GetIso14443ChipTypeInformation(decimal uid, byte selectAcknowledge, ushort answerToRequestTypeA, byte[] historicalCharacterBytes, byte[] versionBytes, bool? canDeselectVirtualCard)
		{
			return GetIso14443ChipTypeInformation(uid, selectAcknowledge, answerToRequestTypeA, historicalCharacterBytes, versionBytes, canDeselectVirtualCard, null);
		}

		/// <summary>
		/// Gibt die Collection von ISO-14443-Anticollision Chip-Informationen zurück die den gegebenen
		/// UID-Eingabeparametern entsprechen.<para/>
		/// </summary>
		/// <param name="uid">Die KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos.<para/></param>
		/// <param name="selectAcknowledge">Select Acknowledge Response Code Byte.</param>
		/// <param name="answerToRequestTypeA">Der ATQA-Wert.</param>
		/// <param name="historicalCharacterBytes">Das Byte-Array der historical Bytes aus der ATS-Antwort.</param>
		/// <param name="versionBytes">Ein optionaler Wert der die Chip-Version angibt.</param>
		/// <param name="canDeselectVirtualCard">Optional wird das Tag auf Basis der gegebenen Eigenschaft zur virtual card deselection gefiltert.</param>
		/// <param name="canAuthenticate">Optional wird das Tag auf Basis der gegebenen Authentifizierungsfähigkeit gefiltert.</param>
		/// <returns>Die Liste der passend konfigurierten Chip-Informationen.</returns>
		/// <exception cref="ArgumentException">
		/// Wenn der gegebene ATQA Eingabeparameter ungültig ist.
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Wenn der KeyProducts-Inventory-UID aus dem Antwortparameter des Lesegeräte-SinglePoll-Kommandos nicht parsbar ist.
		/// </exception>
		public static Collection<Iso14443AChipTypeInfo> GetIso14443ChipTypeInformation(decimal uid, byte selectAcknowledge, ushort answerToRequestTypeA, byte[] historicalCharacterBytes, byte[] versionBytes, bool? canDeselectVirtualCard, bool? canAuthenticate)
		{
			// UID-Size Bits ermitteln
			int uidSizeBits = (answerToRequestTypeA & 0xC0) >> 6;
			// Masking with 0xC0 and shifting by 6 yields 0 to 3; 3 is not a defined UID size.
			if (uidSizeBits > 2)
			{
				throw new ArgumentException(
					"A valid UID size code could not be correctly detected within the 'answerToRequestTypeA' parameter!", nameof(answerToRequestTypeA));
			}

			// decimal.GetBits returns the 96-bit integer in bits[0..2] and scale and sign in
			// bits[3]; a non-zero bits[3] means a fraction or a negative value.
			int[] bits = decimal.GetBits(uid);
			if (bits[3] != 0)
			{
				throw new ArgumentOutOfRangeException(
					nameof(uid), "The UID parameter value is not a valid positiv integral data type!");
			}

			// Direkter Zugriff unter Benutzung des bit-Array (32bit Integer Payload)
			int manufacturerCode = 0;
			byte chipIDHex = 0x00;
			// For a double UID the manufacturer code is taken from bits 16 to 23 of the middle
			// word and a chip nibble from bits 12 to 15 of that word.
			if (uidSizeBits == ((int)UIDSizeCodes.Double))
			{
				// Definiert die Code-Werte der Manufacturer 14443A
				manufacturerCode = (int)((bits[1] & 0x00FF0000) >> 16);
				// Definiert die Code-Werte der Chips 14443A
				chipIDHex = (byte)((bits[1] & 0xF000) >> 12);
			}
			else if (uidSizeBits == ((int)UIDSizeCodes.Triple))
			{
				// Definiert die Code-Werte der Manufacturer 14443A
				manufacturerCode = (int)((bits[2] & 0x0000FF00) >> 8);
				// Definiert die Code-Werte der Chips 14443A
				chipIDHex = (byte)((bits[2] & 0x00F0) >> 4);
			}
			else
			{
				// Single-UID: UID1 HEX 0-3.
				int singleUidWhichIdentifiesMfrId = ((bits[0] & 0x0F00_0000) >> 24);

				// For a single UID, bits 24 to 27 of the low word are checked; only the listed
				// values map to manufacturer code 5, all others leave manufacturerCode at 0.
				switch (singleUidWhichIdentifiesMfrId)
				{
					case 0x01:
					case 0x05:
					case 0x07:
					case 0x09:
						manufacturerCode = (int)Iso7816ManufacturerEnum.Infineon;
						break;
				}
			}

			// If no manufacturer code has been identified until here, return without results.
			int index = 0;
			Collection<Iso14443AChipTypeInfoConfig> filteredChipTypeConfigs = new Collection<Iso14443AChipTypeInfoConfig>();
			// With a known manufacturer code, only the first manufacturer per technology with that
			// ISO 7816 code is searched, due to the break.
			if (manufacturerCode > 0)
			{
				// Scan all manufacturers if one ist matching the given ISO code
				foreach (TechnologyConfig technology in iso14443AChipTypeConfigurations.RFIDTechnologies)
				{
					foreach (Iso7816ChipManufacturerConfig manufacturer in technology.Iso7816Manufacturers)
					{
						if ((int)manufacturer.Iso7816Code == manufacturerCode)
						{
							AddChipTypeForSAKValue(filteredChipTypeConfigs, selectAcknowledge, technology, manufacturer);
							break;
						}
					}
				}

				// For code 5 with a non-zero chip nibble, entries whose first UID1 byte has a
				// different high nibble are dropped; entries without UID1 bytes are kept.
				if (manufacturerCode == (int)Iso7816ManufacturerEnum.Infineon && chipIDHex > 0x00)
				{
					index = 0;
					// Indexed loops that only advance when nothing is removed, so removal does not
					// skip the next element.
					while (index < filteredChipTypeConfigs.Count)
					{
						if (filteredChipTypeConfigs[index].UID1HexByte.Length != 0 &&
							(filteredChipTypeConfigs[index].UID1HexByte[0] & 0xF0) >> 4 != chipIDHex)
						{
							filteredChipTypeConfigs.RemoveAt(index);
						}
						else
						{
							index++;
						}
					}
					
				}
			}
			else // (manufacturerCode == 0)
			{
				// Manufacturer konnte nicht automatisch vom ISO-Code erkannt werden,
				// muss daher später auch nach SAK gefiltert werden.
				// Alle Manufactures für die Suche auswählen:
				foreach (TechnologyConfig technology in iso14443AChipTypeConfigurations.RFIDTechnologies)
				{
					foreach (Iso7816ChipManufacturerConfig manufacturer in technology.Iso7816Manufacturers)
					{
						AddChipTypeForSAKValue(filteredChipTypeConfigs, selectAcknowledge, technology, manufacturer);
					}
				}
			}

			// Filterung der Chips auf Basis des kompletten ATQA-Werts.
			for (int i = 0; i < filteredChipTypeConfigs.Count;)
			{
				// The complete 16-bit ATQA must match, not just the UID size bits.
				if (filteredChipTypeConfigs[i].AnswerToRequestTypeAValue != answerToRequestTypeA)
				{
					filteredChipTypeConfigs.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}

			// Wenn es historische Bytes der Chip-Typ KodierungsId gibt, muessen diese verglichen werden
			if (historicalCharacterBytes != null && historicalCharacterBytes.Length != 0)
			{
				// Histrocial bytes Marker  
				byte markerByte = historicalCharacterBytes[0];
				// A zero first historical byte disables all historical byte filtering, including
				// the optional virtual card filter below.
				if (markerByte > 0)
				{
					if (manufacturerCode == (int)Iso7816ManufacturerEnum.Infineon)
					{
						// For chip nibbles 1 and 2, bits 3 to 5 are masked out on both sides
						// before comparing, e.g. 0x38 and 0x00 both become 0x00.
						if (chipIDHex == 0x01 || chipIDHex == 0x02)
						{
							// Clear bit 3, 4 und 5.
							markerByte = (byte) (markerByte & 0xC7);
						}

						for (int i = 0; i < filteredChipTypeConfigs.Count;)
						{
							// For code 5 only the first byte is compared, and entries without
							// coding bytes are kept; for other codes the whole array must match
							// and entries without coding are removed.
							if (filteredChipTypeConfigs[i].ChipTypeIdentificationCodingHexBytes.Length == 0)
							{
								i++; // Weitermachen bei einem anderen Chip-Standard
								continue;
							}

							byte chipTypeBytes = filteredChipTypeConfigs[i].ChipTypeIdentificationCodingHexBytes[0];
							if (chipIDHex == 0x01 || chipIDHex == 0x02)
							{
								// Clear bit 3, 4 und 5.
								chipTypeBytes = (byte) (chipTypeBytes & 0xC7);
							}

							if (chipTypeBytes != markerByte)
							{
								filteredChipTypeConfigs.RemoveAt(i);
							}
							else
							{
								i++;
							}
						}
					}
					else
					{
						// Chip-Typen ohne oder mit abweichender Kodierung werden entfernt.
						for (int i = 0; i < filteredChipTypeConfigs.Count;)
						{
							if (filteredChipTypeConfigs[i].ChipTypeIdentificationCodingHexBytes.Length == 0)
							{
								filteredChipTypeConfigs.RemoveAt(i);
								continue;
							}

							if (!ByteArraysAreIdentical(historicalCharacterBytes, filteredChipTypeConfigs[i].ChipTypeIdentificationCodingHexBytes))
							{
								filteredChipTypeConfigs.RemoveAt(i);
								continue;
							}

							i++;
						}

						// Optionale Filterung nach der Fähigkeit zur Virtual-Card-Deselektion.
						if (canDeselectVirtualCard != null)
						{
							for (int i = 0; i < filteredChipTypeConfigs.Count;)
							{
								// Entries without a configured value pass the filter whatever the
								// requested value is.
								if (filteredChipTypeConfigs[i].CanDeselectVirtualCard != null)
								{
									if (filteredChipTypeConfigs[i].CanDeselectVirtualCard != canDeselectVirtualCard)
									{
										filteredChipTypeConfigs.RemoveAt(i);
										continue;
									}
								}

								i++;
							}
						}
					}
				}
			}

			// Version filtering applies only to manufacturer code 4; entries without configured
			// version bytes are kept.
			if (manufacturerCode == (int)Iso7816ManufacturerEnum.NXP)
			{
				// Filterung nach den Versions-Bytes.
				if (versionBytes != null)
				{
					// Runs backwards so RemoveAt does not shift elements still to be visited.
					for (int i = filteredChipTypeConfigs.Count - 1; i >= 0; i--)
					{
						byte[] chipVersion = filteredChipTypeConfigs[i].VersionHexBytes;
						if (chipVersion == null || chipVersion.Length == 0)
						{
							continue;
						}

						if (!ByteArraysAreIdentical(chipVersion, versionBytes))
						{
							filteredChipTypeConfigs.RemoveAt(i);
						}
					}
				}
			}

			// Filtern basierend auf Authentifizierungsfähigkeit
			if (canAuthenticate != null)
			{
				for (int i = 0; i < filteredChipTypeConfigs.Count;)
				{
					// Entries with no configured authentication capability always pass this
					// filter.
					if (filteredChipTypeConfigs[i].CanAuthenticate != null)
					{
						if (filteredChipTypeConfigs[i].CanAuthenticate != canAuthenticate)
						{
							filteredChipTypeConfigs.RemoveAt(i);
							continue;
						}
					}

					i++;
				}
			}

			Collection<Iso14443AChipTypeInfo> chipTypeInfos = new Collection<Iso14443AChipTypeInfo>();
			foreach (Iso14443AChipTypeInfoConfig config in filteredChipTypeConfigs)
			{
				chipTypeInfos.Add(new Iso14443AChipTypeInfo(config));
			}

			return chipTypeInfos;
		}

		/// <summary>
		/// Both arrays must be non-null; a null argument throws NullReferenceException.
		/// </summary>
		private static bool ByteArraysAreIdentical(byte[] array1, byte[] array2)
		{
			if (array1.Length != array2.Length)
			{
				return false;
			}
			for (int i = 0; i < array1.Length; i++)
			{
				if (array1[i] != array2[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Durchsucht die Chip-Typ-Konfiguration des gegebenen Herstellers nach Informationen
		/// die dem übergebenen Select Acknowledge Filter-Wert entsprechen, und fügt diese
		/// der gegebenen Liste hinzu.
		/// </summary>
		/// <param name="filteredChipTypeConfigs">Die gefilterte Liste der Chip-Typ-Konfiguration.</param>
		/// <param name="selectAcknowledge">Der zu berücksichtigende Select-Acknowledge-Filter-Wert.</param>
		/// <param name="technology">Die Technologie-Konfigurationsdaten.</param>
		/// <param name="manufacturer">Die Hersteller-Konfigurationsdaten.</param>
		private static void AddChipTypeForSAKValue(Collection<Iso14443AChipTypeInfoConfig> filteredChipTypeConfigs, byte selectAcknowledge, TechnologyConfig technology, Iso7816ChipManufacturerConfig manufacturer)
		{
			foreach (Iso14443AChipTypeInfoConfig chipTypeInfo in manufacturer.Iso14443AChipTypeConfigs)
			{
				// Only the first configured SAK byte is compared; each entry needs at least one
				// SAK byte or this throws.
				if (chipTypeInfo.SelectAcknowledgeHexByte[0] == selectAcknowledge)
				{
					// Mutates the shared static configuration object, so these values persist
					// across calls and are overwritten by later lookups.
					chipTypeInfo.Manufacturer = new Iso7816Manufacturer(manufacturer);
					chipTypeInfo.ManufacturerCode = (int)manufacturer.Iso7816Code;
					chipTypeInfo.Technology = new Technology(technology);

					// ISO 14443-4 wird unterstützt, wenn im SAK Bit 0x20 gesetzt und Bit 0x04 nicht gesetzt ist.
					chipTypeInfo.IsIso14443_4Supported = (selectAcknowledge & 0x24) == 0x20;

					// und hinzufügen zu der gefilterten Liste.
					filteredChipTypeConfigs.Add(chipTypeInfo);
				}
			}
		}

		/// <summary>
		/// Deserialisiert die aus der Ressource extrahierte Konfigurationsdatei.
		/// Nach der Validierung des Deserialisationsergebnis wird es in den Member
		/// "iso14443AChipTypeConfigurations" geschrieben.
		/// </summary>
		/// <seealso cref="DeserializeChipTypeConfigFile(string)"/>
		private static void DeserializeIso14443ChipTypeConfigFile()
		{
			var tempChipTypeConfigurations = DeserializeChipTypeConfigFile(Properties.Resources.Iso14443AandIso15693ChipTypeConfigEntries);

			iso14443AChipTypeConfigurations = DeserializeChipTypeConfigFile(Properties.Resources.Iso14443ChipTypeConfigEntries);

			// Die gemeinsam für ISO 14443A und ISO 15693 konfigurierten Technologien werden angehängt.
			foreach (var technology in tempChipTypeConfigurations.RFIDTechnologies)
			{
				iso14443AChipTypeConfigurations.RFIDTechnologies.Add(technology);
			}
		}

		#endregion Iso14443

		#region Iso15693

		/// <summary>
		/// Gibt die Iso-15693-Chip-Informationen zurück die der gegebenen
		/// Seriennummer entsprechen.
		/// </summary>
		/// <param name="serialNumber">Die KeyProducts- bzw. Input-UID (dezimal!) aus dem Antwort-Parameter des verwendeten Lesegeräte-Kommandos.</param>
		/// <returns>Die aus der technologiespezifischen Konfiguration extrahierten Chip-Informationen.</returns>
		/// <exception cref="ArgumentException">Wenn das Argument nicht konvertiert werden kann.</exception>
		public static Iso15693ChipTypeInfo GetIso15693ChipTypeInformation(string serialNumber)
		{
			if (!ulong.TryParse(serialNumber, out var result))
			{
				throw new ArgumentException("The argument can not be parsed into an ulong data type!", nameof(serialNumber));
			}

			return GetIso15693ChipTypeInformation(result);
		}

		/// <summary>
		/// Gibt die Iso-15693-Chip-Informationen zurück die der gegebenen
		/// Seriennummer entsprechen.
		/// </summary>
		/// <param name="serialNumber">Die KeyProducts- bzw. Input-UID aus dem Antwort-Parameter des verwendeten Lesegeräte-Kommandos.</param>
		/// <returns>Die aus der technologiespezifischen Konfiguration extrahierten Chip-Informationen.</returns>
		public static Iso15693ChipTypeInfo GetIso15693ChipTypeInformation(ulong serialNumber)
		{
			foreach (TechnologyConfig technology in iso15693ChipTypeConfigurations.RFIDTechnologies)
			{
				foreach (Iso7816ChipManufacturerConfig manufacturer in technology.Iso7816Manufacturers)
				{
					foreach (Iso15693ChipTypeInfoConfig chipTypeInfo in manufacturer.Iso15693ChipTypeConfigs)
					{
						var iso15693ChipTypeInfo = chipTypeInfo.MatchesUid(serialNumber);
						if (iso15693ChipTypeInfo != null) return iso15693ChipTypeInfo;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gibt einen Wert zurück der angibt ob die Security-Funktion verfügbar ist.
		/// </summary>
		/// <param name="iso15693ChipTypeInfo">Informationen vom RFID Chip gelesen mit ISO-15693-Anticollision.</param>
		/// <returns>Wert der der das Ergebnis der Abfrage zurückgibt.</returns>
		public static bool IsSecurityAvailable(this Iso15693ChipTypeInfo iso15693ChipTypeInfo)
		{
			switch (iso15693ChipTypeInfo.ChipType)
			{
				case Iso15693ChipType.ICodeSLI_SL2_SDD:
				case Iso15693ChipType.ICodeSLI_SL2:
				case Iso15693ChipType.EM4237:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Gibt einen Wert zurück der angibt ob die Mehrfach-Lese-Kommando-Ausführung verfügbar ist.
		/// </summary>
		/// <param name="iso15693ChipTypeInfo">Informationen vom RFID Chip gelesen mit ISO-15693-Anticollision.</param>
		/// <returns>Wert der der das Ergebnis der Abfrage zurückgibt.</returns>
		public static bool IsMultipleReadCmdAvailable(this Iso15693ChipTypeInfo iso15693ChipTypeInfo)
		{
			switch (iso15693ChipTypeInfo.ChipType)
			{
				case Iso15693ChipType.EM4233SDV2:
				case Iso15693ChipType.mydSRF55V02P:
				case Iso15693ChipType.mydSRF55V10P:
				case Iso15693ChipType.TagITRFIDTypeIPlusInlay:
				case Iso15693ChipType.TagITRFIDTypeIPlusChip:
				case Iso15693ChipType.EM4237:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Gibt einen Wert zurück der angibt ob die Mehrfach-Schreib-Kommando-Ausführung verfügbar ist.
		/// </summary>
		/// <param name="iso15693ChipTypeInfo">Informationen vom RFID Chip gelesen mit ISO-15693-Anticollision.</param>
		/// <returns>Wert der der das Ergebnis der Abfrage zurückgibt.</returns>
		public static bool IsMultipleWriteCmdAvailable(this Iso15693ChipTypeInfo iso15693ChipTypeInfo)
		{
			switch (iso15693ChipTypeInfo.ChipType)
			{
				case Iso15693ChipType.EM4233SDV2:
				case Iso15693ChipType.EM4237:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Gibt einen Wert zurück der angibt ob die Vorformatiertung verfügbar ist.
		/// </summary>
		/// <param name="iso15693ChipTypeInfo">Informationen vom RFID Chip gelesen mit ISO-15693-Anticollision.</param>
		/// <returns>Wert der der das Ergebnis der Abfrage zurückgibt.</returns>
		public static bool IsPreformattedVersionAvailable(this Iso15693ChipTypeInfo iso15693ChipTypeInfo)
		{
			switch (iso15693ChipTypeInfo.ChipType)
			{
				case Iso15693ChipType.EM4233SDV2:
				case Iso15693ChipType.EM4237:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		///	Gibt an, ob das Datenträgerobjekt für eine Online-Dateiformatierung infrage kommt.
		/// </summary>
		/// <param name="iso15693ChipTypeInfo">Informationen vom RFID Chip gelesen mit ISO-15693-Anticollision.</param>
		/// <returns>Gibt einen Wert zurück der angibt ob eine per ISO-15693-Anticollison aus dem Chip gewonnene Informationsentität die Online-Dateiformatierung unterstützt.</returns>
		public static bool IsAllowedForFileFormattingMode(this Iso15693ChipTypeInfo iso15693ChipTypeInfo)
		{
			switch (iso15693ChipTypeInfo.ChipType)
			{
				case Iso15693ChipType.mydSRF55V02P:
				case Iso15693ChipType.mydSRF55V10P:
				case Iso15693ChipType.ICodeSLI_S:
				case Iso15693ChipType.TagITRFIDTypeIPlusInlay:
				case Iso15693ChipType.TagITRFIDTypeIPlusChip:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Deserialisiert die aus der Ressource extrahierte Konfigurationsdatei.
		/// Nach der Validierung des Deserialisationsergebnis wird es in den Member
		/// "iso15693ChipTypeConfigurations" geschrieben.
		/// </summary>
		/// <seealso cref="DeserializeChipTypeConfigFile(string)"/>
		private static void DeserializeIso15693ChipTypeConfigFile()
		{
			// The shared configuration is deserialized separately and appended, so ISO 15693
			// lookups also search technologies configured for both standards.
			var tempChipTypeConfigurations = DeserializeChipTypeConfigFile(Properties.Resources.Iso14443AandIso15693ChipTypeConfigEntries);

			iso15693ChipTypeConfigurations = DeserializeChipTypeConfigFile(Properties.Resources.Iso15693ChipTypeConfigEntries);

			// Die gemeinsam für ISO 14443A und ISO 15693 konfigurierten Technologien werden angehängt.
			foreach (var technology in tempChipTypeConfigurations.RFIDTechnologies)
			{
				iso15693ChipTypeConfigurations.RFIDTechnologies.Add(technology);
			}
		}

		#endregion Iso15693
	}
}
