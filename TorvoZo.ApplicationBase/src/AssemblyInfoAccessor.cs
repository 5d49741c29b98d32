namespace TorvoZo.ApplicationBase
{
    #region Using

    using System.Reflection;

    #endregion

    /// <summary>
    /// The version and product name an assembly's attributes give (shown in the about box, the title and traces).
    /// </summary>
    public class AssemblyInfoAccessor
    {
        private readonly Assembly _assembly;

        public AssemblyInfoAccessor(Assembly assembly)
        {
            _assembly = assembly;
        }

        public string Version
        {
            get { return _assembly.GetName().Version.ToString(); }
        }

        public string Product
        {
            get
            {
                var product = (AssemblyProductAttribute)System.Attribute.GetCustomAttribute(_assembly, typeof(AssemblyProductAttribute));
                return product != null ? product.Product : _assembly.GetName().Name;
            }
        }

        public string Copyright
        {
            get
            {
                var copyright = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(_assembly, typeof(AssemblyCopyrightAttribute));
                return copyright != null ? copyright.Copyright : string.Empty;
            }
        }

        public string Company
        {
            get
            {
                var company = (AssemblyCompanyAttribute)System.Attribute.GetCustomAttribute(_assembly, typeof(AssemblyCompanyAttribute));
                return company != null ? company.Company : string.Empty;
            }
        }
    }
}
