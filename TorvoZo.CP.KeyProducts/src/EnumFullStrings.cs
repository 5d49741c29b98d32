using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using TorvoZo.CP.KeyProducts.Config;
using TorvoZo.CP.KeyProducts.Properties;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// Defines extensions for enumeration strings
    /// </summary>
    public static class EnumFullStrings
    {
        /// <summary>
        /// Loaded once by the static constructor and only read afterwards; every ToFullString
        /// overload depends on these being non-null.
        /// </summary>
        private static CardFlagInfoConfigEntries flagsConfig;
        private static TechnologyNameConfigEntries technologyNameConfig;
        private static Iso7816ManufacturerNameConfigEntries iso7816ChipManufacturerConfig;
        private static EpcClass1Gen2ManufacturerNameConfigEntries epcClass1Gen2ChipManufacturerConfig;

        /// <summary>
        /// If any embedded table fails to parse or validate, the exception surfaces as a
        /// TypeInitializationException on the first use of any member, and the whole class stays
        /// unusable for the rest of the process.
        /// </summary>
        static EnumFullStrings()
        {
            DeserializeFlagsConfigFile();

            DeserializeTechnologyNamesConfigFile();
            
            DeserializeChipManufacturerNamesConfigFile();
        }

        /// <summary>
        /// Converts ThermalType enumeration value to string
        /// </summary>
        /// <param name="thermalType">ThermalType enumeration value to convert</param>
        /// <returns>Full toString of ThermalType enumeration value</returns>
        public static string ToFullString(this ThermalType thermalType)
        {
            // Values absent from the table fall back to the enum's own ToString, so a missing
            // entry shows the identifier or raw number instead of failing.
            return GetStringRepresentation(thermalType, flagsConfig.ThermalTypes);
        }

        /// <summary>
        /// Converts Structure enumeration value to string
        /// </summary>
        /// <param name="structure">Structure enumeration value to convert</param>
        /// <returns>Full toString of Structure enumeration value</returns>
        public static string ToFullString(this Structure structure)
        {
            return GetStringRepresentation(structure, flagsConfig.Structures);
        }

        /// <summary>
        /// Converts DataCarrierFormat enumeration value to string
        /// </summary>
        /// <param name="format">DataCarrierFormat enumeration value to convert</param>
        /// <returns>Full toString of DataCarrierFormat enumeration value</returns>
        public static string ToFullString(this DataCarrierFormat format)
        {
            return GetStringRepresentation(format, flagsConfig.DSFIDs);
        }

        /// <summary>
        /// Converts DataCarrierManufacturerCode enumeration value to string
        /// </summary>
        /// <param name="manufacturerCode">DataCarrierManufacturerCode enumeration value to convert</param>
        /// <returns>Full toString of DataCarrierManufacturerCode enumeration value</returns>
        public static string ToFullString(this DataCarrierManufacturerCode manufacturerCode)
        {
            return GetStringRepresentation(manufacturerCode, flagsConfig.Manufacturers);
        }

        /// <summary>
        /// Converts DataCarrierTechnology enumeration value to string
        /// </summary>
        /// <param name="technology">DataCarrierTechnology enumeration value to convert</param>
        /// <returns>Full toString of DataCarrierTechnology enumeration value</returns>
        public static string ToFullString(this DataCarrierTechnology technology)
        {
            // Technology names come from a separate table from the card flags, so a new technology
            // code needs an entry there, not in the flag table.
            return GetStringRepresentation(technology, technologyNameConfig.TechnologyNames);
        }

        /// <summary>
        /// Converts Iso7816ManufacturerEnum enumeration value to string
        /// </summary>
        /// <param name="chipManufacturer">Iso7816ManufacturerEnum enumeration value to convert</param>
        /// <returns>Full toString of Iso7816ManufacturerEnum enumeration value</returns>
        public static string ToFullString(this Iso7816ManufacturerEnum chipManufacturer)
        {
            return GetStringRepresentation(chipManufacturer, iso7816ChipManufacturerConfig.ManufacturerNames);
        }

        /// <summary>
        /// Converts EpcClass1Gen2ManufacturerEnum enumeration value to string
        /// </summary>
        /// <param name="chipManufacturer">EpcClass1Gen2ManufacturerEnum enumeration value to convert</param>
        /// <returns>Full toString of EpcClass1Gen2ManufacturerEnum enumeration value</returns>
        public static string ToFullString(this EpcClass1Gen2ManufacturerEnum chipManufacturer)
        {
            return GetStringRepresentation(chipManufacturer, epcClass1Gen2ChipManufacturerConfig.ManufacturerNames);
        }

        /// <summary>
        /// The flag table is checked against its schema before being deserialized; a schema
        /// violation throws here, inside the static constructor.
        /// </summary>
        private static void DeserializeFlagsConfigFile()
        {
            flagsConfig = ConfigSerializer.DeserializeConfigFile<CardFlagInfoConfigEntries>(Resources.CardFlagInfoConfigEntries,
                                                                                                      Resources.CardFlagInfoConfig);
        }

        private static void DeserializeTechnologyNamesConfigFile()
        {
            technologyNameConfig = ConfigSerializer.DeserializeConfigFile<TechnologyNameConfigEntries>(Resources.RFIDTechnologyNameConfigEntries,
                                                                                                       Resources.RFIDTechnologyNameConfig);
        }

        private static void DeserializeChipManufacturerNamesConfigFile()
        {
            iso7816ChipManufacturerConfig = ConfigSerializer.DeserializeConfigFile<Iso7816ManufacturerNameConfigEntries>(Resources.Iso7816ManufacturerNameConfigEntries,
                                                                                                                          Resources.Iso7816ManufacturerNameConfig);

            epcClass1Gen2ChipManufacturerConfig = ConfigSerializer.DeserializeConfigFile<EpcClass1Gen2ManufacturerNameConfigEntries>(Resources.EpcClass1Gen2MDIDConfigEntries,
                                                                                                                                     Resources.EpcClass1Gen2MDIDConfig);
        }

        /// <summary>
        /// Linear search by integer key; the first matching entry wins, so a duplicate key in the
        /// table hides the later entries.
        /// </summary>
        private static string GetStringRepresentation<T>(T enumVal, List<EnumToStringMapping> itemList) where T : IConvertible
        {
            foreach (EnumToStringMapping item in itemList)
            {
                // Convert.ToInt32 throws OverflowException for enum values outside the int range,
                // such as a large unsigned underlying type.
                if (Convert.ToInt32(enumVal, CultureInfo.InvariantCulture) == item.Key)
                {
                    return item.Value;
                }
            }
            // An empty list, or a value with no entry, returns the enum's own ToString, for
            // example "Undefined" or a bare number like "42".
            return enumVal.ToString();
        }

        /// <summary>
        /// Same lookup as the List overload, kept for the Collection properties of
        /// CardFlagInfoConfigEntries.
        /// </summary>
        private static string GetStringRepresentation<T>(T enumVal, Collection<EnumToStringMapping> items) where T : IConvertible
        {
            foreach (EnumToStringMapping item in items)
            {
                if (Convert.ToInt32(enumVal, CultureInfo.InvariantCulture) == item.Key)
                {
                    return item.Value;
                }
            }
            return enumVal.ToString();
        }
    }
}
