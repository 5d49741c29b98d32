using System;
using System.Configuration;
using System.Reflection;
using System.Web.Services.Configuration;
using System.Web.Services.Protocols;

namespace TorvoZo.Common.WebServiceTrace
{
  public class WebServiceTraceRegister
  {
    private WebServiceTraceRegister()
    {
    }

    /// <summary>
    /// Registers the type with priority 1 in the Low group.
    /// </summary>
    public static void RegisterExtension(Type extClass)
    {
      RegisterExtension(extClass, 1, PriorityGroup.Low);
    }

    public static void RegisterExtension(Type extClass, int priority)
    {
      RegisterExtension(extClass, priority, PriorityGroup.Low);
    }

    public static void RegisterExtension(Type extClass, int priority, PriorityGroup group)
    {
      // Only direct or indirect subclasses pass this check; SoapExtension itself is rejected.
      if (!extClass.IsSubclassOf(typeof(SoapExtension)))
      {
        throw new ArgumentException("Type must be derived from SoapException.", "extClass");
      }

      if (priority < 1)
      {
        throw new ArgumentOutOfRangeException(
          "priority", priority, "Priority must be greater or equal to 1.");
      }

      // Get a reference to the Web Services configuration, and then get a reference to the
      // SoapExtension type collection within the configuration.
      WebServicesSection section = WebServicesSection.Current;

      // Iterate through the list of SoapExtension types, looking for any that have a Type property
      // that matches the type to add. If we found it, we don't have to do anything more.
      foreach (SoapExtensionTypeElement typeElement in section.SoapExtensionTypes)
      {
        // Registering a type that is already listed does nothing, so repeated calls are harmless.
        if (typeElement.Type == extClass)
        {
          return;
        }
      }

      // If we get here, we didn't find it, so we have to add it. First, we temporarily mark
      // the collection as not being read only.
      typeof(ConfigurationElementCollection).GetField(
        "bReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(
        section.SoapExtensionTypes, false);

      // Add our new type to the type collection.
      section.SoapExtensionTypes.Add(new SoapExtensionTypeElement(extClass, priority, group));

      // Reset the "modified" flag on the collection so we don't save it.
      Type t = typeof(ConfigurationElement);
      t.GetMethod("ResetModified", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
        section.SoapExtensionTypes, null);

      // Reset the read only flag on the collection.
      t.GetMethod("SetReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(
        section.SoapExtensionTypes, null);
    }
  }
}
