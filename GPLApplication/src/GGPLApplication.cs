using System.Drawing;
using GBasic;

namespace GPLApplication
{
    /// <summary>
    /// The programs of the suite.
    /// </summary>
    public enum ApplicationEnum
    {
        GuiKDReader,
        EGTSKOrders,
    }

    /// <summary>
    /// What the suite knows of its programs: their names and icons.
    /// </summary>
    public class GGPLApplication
    {
        /// <summary>
        /// Needs GBasic initialised (the programs' files are found from its folders).
        /// </summary>
        public bool Init()
        {
            GGBasic gb = new GBGlobal().GB;
            if (string.IsNullOrEmpty(gb.GPath))
            {
                gb.ErrorInitMessage("GBasic is not initialised", GetType().Name, "Init", string.Empty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The program's name as shown to the user.
        /// </summary>
        public string GetApplicationName(ApplicationEnum application)
        {
            switch (application)
            {
                case ApplicationEnum.GuiKDReader:
                    return "Self Service Reader";
                case ApplicationEnum.EGTSKOrders:
                    return "Orders Integration";
                default:
                    return application.ToString();
            }
        }

        /// <summary>
        /// The program's icon (a new instance: the caller disposes it).
        /// </summary>
        public Icon GetApplicationIcon(ApplicationEnum application)
        {
            return (Icon)SystemIcons.Application.Clone();
        }
    }
}
