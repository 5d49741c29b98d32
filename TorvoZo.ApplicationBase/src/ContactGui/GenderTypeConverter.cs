using System.Collections.Generic;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Common;

namespace TorvoZo.ApplicationBase.ContactGui
{
   /// <summary>
   /// Localized converter for GenderType.
   /// </summary>   
   public class GenderTypeConverter : LocalizedEnumConverter<GenderType>
   {
      private static GenderTypeConverter _instance = null;

      /// <summary>
      /// The constructor.
      /// </summary>
      public GenderTypeConverter()
      {
         // Fills the entries only while Count is zero, so building another instance does not add
         // them a second time.
         if (Count == 0)
         {
            // None is shown as an empty string, matching the first entry of DisplayValues.
            AddEnumItem(GenderType.None, "");
            AddEnumItem(GenderType.Male, Resources.B2CContact_GenderTypeMale);
            AddEnumItem(GenderType.Female, Resources.B2CContact_GenderTypeFemale);
         }
      }

      /// <summary>
      /// Singleton interface. Return the single instance.
      /// </summary>
      public static GenderTypeConverter Instance
      {
         get
         {
            // Created on first access; every later call returns the same instance.
            if (_instance == null)
            {
               _instance = new GenderTypeConverter();
            }

            return _instance;
         }
      }

      /// <summary>
      /// Get list of all possible display strings.
      /// </summary>      
      public static IList<string> DisplayValues
      {
         get
         {
            // A new list on each call, so callers may change it freely. Keep this order in step
            // with the AddEnumItem calls in the constructor.
            return new List<string>()
            {
               "",
               Resources.B2CContact_GenderTypeMale,
               Resources.B2CContact_GenderTypeFemale
            };
         }
      }
   }
}
