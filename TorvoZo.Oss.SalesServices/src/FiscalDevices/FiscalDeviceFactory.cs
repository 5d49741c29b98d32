namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using TorvoZo.FiscalDevices;

    /// <summary>
    /// Factory class for the generation of an IFiscalDevice instance.
    /// The IFiscalDevice class is determined by the given assembly path and the available interface in this dll.
    /// </summary>
    [Obfuscation(Exclude=true, Feature="renaming")]
    public class FiscalDeviceFactory
    {
        #region properties

        /// <summary>
        /// Gets the IFiscalDevice instance.
        /// </summary>
        /// <value>The fiscal device.</value>
        public IFiscalDevice FiscalDevice
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the IShift instance.
        /// </summary>
        /// <value>The shift device.</value>
        public IShift ShiftDevice
        {
            get;
            private set;
        }

        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalDeviceFactory"/> class.
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeName">Name of the type.</param>
        /// <param name="fiscalDeviceDirectory">The fiscalDeviceDirectory contains all dll's for the fiscal devices. </param>
        public FiscalDeviceFactory(string assemblyName, string typeName, string fiscalDeviceDirectory)
        {
            // Null and empty are both rejected with ArgumentNullException, even for an empty
            // string.
            if (string.IsNullOrEmpty(assemblyName))
            {
                throw new ArgumentNullException("assemblyName");
            }
            if (string.IsNullOrEmpty(typeName))
            {
                throw new ArgumentNullException("typeName");
            }
            if (string.IsNullOrEmpty(fiscalDeviceDirectory))
            {
                throw new ArgumentNullException("fiscalDeviceDirectory");
            }
            CreateInstance(assemblyName, typeName, fiscalDeviceDirectory);
        }

        #endregion

        #region methods
        /// <summary>
        /// Creates an instance of the type specified by assembly and type name.
        /// The fiscalDeviceDir points to the directory in which teh assemblyName is located. 
        /// </summary>
        /// <param name="assemblyName">Name of the assembly.</param>
        /// <param name="typeName">Name of the type.</param>
        /// <param name="fiscalDeviceDirectory">The fiscal device directory contains the assembly.</param>
        /// <exception cref="ArgumentException"></exception>
        [Obfuscation(Exclude=false, Feature = "suppresswarnings")]
        private void CreateInstance(string assemblyName, string typeName, string fiscalDeviceDirectory)
        {
            System.Runtime.Remoting.ObjectHandle handle;
            try
            {
                // The ".dll" suffix is added only when it is missing, compared case-insensitively,
                // so "Printer" and "Printer.DLL" both resolve to a file name.
                if (!assemblyName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                {
                    assemblyName += ".dll";
                }
                // The assembly is loaded from the given directory by file path, and typeName must
                // be the type's full name within that assembly.
                handle = Activator.CreateInstanceFrom(
                    Path.Combine(fiscalDeviceDirectory, assemblyName), typeName);
            }
            catch (Exception ex)
            {
                // Every load or creation failure is turned into an ArgumentException that carries
                // the original exception as its inner exception.
                throw new ArgumentException(
                    string.Format("Could not create an instance from assembly '{0}' and type '{1}'",
                        assemblyName, typeName), ex);
            }
            
            // An object that loads but does not implement IFiscalDevice is rejected. IShift, by
            // contrast, is optional.
            this.FiscalDevice = handle.Unwrap() as IFiscalDevice;
            if (this.FiscalDevice == null)
            {
                throw new ArgumentException(
                    string.Format("Could not create an IFiscalDevice instance from assembly '{0}' and type '{1}'",
                        assemblyName, typeName));
            }

            // The same object is checked for IShift, so ShiftDevice is either the fiscal device
            // itself or null.
            this.ShiftDevice = handle.Unwrap() as IShift;
            
            TorvoZo.Common.Trace.Trace.Write(
                string.Format("FiscalDeviceFactory() - Created an IFiscalDevice and {0} IShift instance from assembly '{1}' and type '{2}'",
                              this.ShiftDevice != null ? "a" : "no",
                              assemblyName,
                              typeName),
                        TraceLevel.Info, "FiscalDevice", "OSS");
        }

        #endregion
    }
}
