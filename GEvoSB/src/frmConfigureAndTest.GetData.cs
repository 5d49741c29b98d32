using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace GEvoSB
{
    internal partial class frmConfigureAndTest
    {
        /// <summary>
        /// Takes the settings of the controls back (the port and model are taken when changed).
        /// </summary>
        private void GetData()
        {
            GGlobal.bPrintModeThermo = !chkPrintModeSublim.Checked;
            GGlobal.bRotatePrint = chkTurnFormat.Checked;
            GGlobal.bCompatCO370 = chkCompatCO370.Checked;
            int contrast = (int)Conversion.Val(gnumContrast.Text);
            if (GGlobal.bPrintModeThermo)
                GGlobal.AdjContrastThermo = contrast;
            else
                GGlobal.AdjConstrastSublim = contrast;
            GGlobal.AdjLuminosity = (int)Conversion.Val(gnumLuminosity.Text);
        }
    }
}
