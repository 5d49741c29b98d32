using System.Drawing;
using Microsoft.VisualBasic;

namespace GEvoSB
{
    public partial class GGEvoSB
    {
        /// <summary>
        /// Draws the request's background picture (PRINT\PHOTO under the local path, ".JPG" when
        /// the name has none) over the whole card, below the fields.
        /// </summary>
        private void EditBackgrounds(ref GDevice.GRequest Request)
        {
            if (string.IsNullOrEmpty(Request.Background))
                return;
            string sPictureFile = Request.Background;
            if (Strings.InStr(sPictureFile, ".", CompareMethod.Binary) == 0)
                sPictureFile = sPictureFile + ".JPG";
            sPictureFile = UpgradeSupport.GBasicGBGlobal_definst.GB.GLocalPath + "\\PRINT\\PHOTO\\" + sPictureFile;
            SkiBadge.sbEvPageImageInsertMode(SkiBadge.SBEV_ImageInsertion.SBEV_ImageTopLeft);
            // Turned a half turn, the picture is anchored at the opposite corner.
            int cr = GGlobal.bRotatePrint
                ? SkiBadge.sbEvPageImageDraw(ref sPictureFile, 180, 860, 549, 860, 549)
                : SkiBadge.sbEvPageImageDraw(ref sPictureFile, 0, 0, 0, 860, 549);
            if (cr != 0)
                GGlobal.Trace(GBasicCS.TraceLevel.Error, "Error sbEvPageImageDraw background <" + Request.Background + "> cr=" + cr);
        }
    }
}
