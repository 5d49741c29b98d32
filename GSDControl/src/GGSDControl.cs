using System;
using System.Collections.Generic;
using System.IO;
using GBasic;
using GBasic.GDeclaration;
using GKDLibCS;

namespace GSDControl
{
    /// <summary>
    /// Gives the access control library objects; every instance gives the same ones.
    /// </summary>
    public class GSDGlobal
    {
        private static readonly GGSDControl _ggsdc = new GGSDControl();
        private static readonly GGSDHS2 _ggsdhs2 = new GGSDHS2();
        private static readonly GGSD370 _ggsd370 = new GGSD370();

        public GGSD370 GGSD370
        {
            get { return _ggsd370; }
        }

        public GGSDControl GGSDC
        {
            get { return _ggsdc; }
        }

        public GGSDHS2 GGSDHS2
        {
            get { return _ggsdhs2; }
        }
    }

    /// <summary>
    /// The access control of the installation, from Ini\GSDControl.ini: [Param] CompanyNumber
    /// (the company whose levels the keycards carry) and AuthorizationKey (its key, sent to the
    /// key detectors); [Barcode] X, Y, Height (mm) of the access control barcode on cards.
    /// </summary>
    public class GGSDControl
    {
        public bool Init()
        {
            GGBasic gb = new GBGlobal().GB;
            string file = Path.Combine(gb.GLocalPath, "Ini", "GSDControl.ini");
            if (!File.Exists(file))
            {
                gb.ErrorInitMessage(GGBasic.MessageForInit(GGBasic.EInitMessages.GIMFileIni) + " GSDControl.ini", GetType().Name, "Init", file);
                return false;
            }
            GConfig config = new GConfig();
            config.Init(file);
            int companyNumber = 0;
            string key = string.Empty;
            bool showError = false;
            if (!config.ReadLong("Param", "CompanyNumber", 0, ref companyNumber) || companyNumber <= 0)
            {
                string msg = "No company number in GSDControl.ini";
                gb.Error.InitWithString(ref msg, EErrorLevel.Real, GetType().Name, "Init", file, string.Empty, 0, string.Empty);
                return false;
            }
            config.ReadString("Param", "AuthorizationKey", string.Empty, ref key, ref showError);
            int x = 0, y = 0, height = 0;
            config.ReadLong("Barcode", "X", 5, ref x);
            config.ReadLong("Barcode", "Y", 40, ref y);
            config.ReadLong("Barcode", "Height", 8, ref height);

            List<Authorization> authorizations = BLLDevice.Authorizations;
            lock (authorizations)
            {
                authorizations.Clear();
                authorizations.Add(new Authorization(companyNumber, key));
            }
            GAccessControl.CurrentAccessControl = new GAccessControl(companyNumber, x, y, height);
            string type = string.Empty;
            config.ReadString("Param", "Type", GAccessControl.AccessControlTypeEnum.Type370KSi.ToString(), ref type, ref showError);
            GAccessControl.AccessControlTypeEnum accessControlType;
            Enum.TryParse(type.Trim(), true, out accessControlType);
            GAccessControl.CurrentAccessControlType = accessControlType;
            return true;
        }

        /// <summary>
        /// The access control's configuration has no connection of its own (its ini file is read
        /// at Init); kept for the programs that release and retake their databases.
        /// </summary>
        public bool ConnectDB()
        {
            return GAccessControl.CurrentAccessControl != null;
        }

        public void DisconnectDB()
        {
        }
    }

    /// <summary>
    /// The handshake (HS2) side of the access control.
    /// </summary>
    public class GGSDHS2
    {
    }
}
