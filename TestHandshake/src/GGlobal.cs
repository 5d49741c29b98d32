/*
 * Shares one GBGlob instance and its GB member statically; InitGlobal runs GB's web-service
 * initialization, showing a message box and returning false if it fails.
 */
using Microsoft.VisualBasic;

namespace TestHandshake
{
    /// <summary>
    ///    Classe GGlobal
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal class GGlobal : GHandShake.GGlobal
    {
        #region Objets globaux

        static private GBasic.GBGlobal GBGlob = new GBasic.GBGlobal();
        /// <summary>
        /// Static fields initialize in textual order, so GBGlob exists before GB is read from it.
        /// </summary>
        internal static GBasic.GGBasic GB = GBGlob.GB;

        #endregion

        #region Méthodes

        internal static bool InitGlobal()
        {
            if (GB.InitFromWebService() == false)
            {
                Interaction.MsgBox("Erreur init GBasic", MsgBoxStyle.OkOnly, null);
                return false;
            }
            return true;
        }
        #endregion

    }
}
