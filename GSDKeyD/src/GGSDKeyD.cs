using System;
using System.Threading;
using GDevice;
using static GDevice.GDeclaration;
using GKDLibCS;
using GSDControl;

namespace GSDKeyD
{
    /// <summary>
    /// Gives the keycard library object; every instance gives the same one.
    /// </summary>
    public class GSDKDGlobal
    {
        private static readonly GGSDKeyD _gsdkd = new GGSDKeyD();

        public GGSDKeyD GSDKD
        {
            get { return _gsdkd; }
        }
    }

    /// <summary>
    /// The keycard library: it encodes for the company of the access control, which must be
    /// initialised first (GGSDControl.Init).
    /// </summary>
    public class GGSDKeyD
    {
        public bool Init()
        {
            if (GAccessControl.CurrentAccessControl == null)
            {
                new GBasic.GBGlobal().GB.ErrorInitMessage("The access control is not initialised", GetType().Name, "Init", string.Empty);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// A request waits for its keycard on the key detector.
    /// </summary>
    public static class GRequestKeycardExtensions
    {
        private const int KeycardWait = 5000;
        private const int RemoveWait = 30000;
        private const int Poll = 200;

        /// <summary>
        /// Waits (5 s) for a keycard on the antenna and keeps its serial number; false, with the
        /// request's status set and published, when none comes or the device fails.
        /// </summary>
        public static bool ReadKeycard(this GRequest request, BLLDevice bll, ReadingUnit unit, ReadFlags flags)
        {
            DateTime end = DateTime.Now.AddMilliseconds(KeycardWait);
            while (true)
            {
                try
                {
                    Directory dir = bll.ReadDirectory(unit, flags);
                    request.SerialNumber.Value = dir.Descriptor.ToString();
                    return true;
                }
                catch (KDException ex)
                {
                    if (ex.ErrorCode != KDException.NoKeycard || DateTime.Now > end)
                    {
                        request.Status = ex.ErrorCode == KDException.NoKeycard ? ERequestStatus.KD_NoKeycard : ERequestStatus.DataCarrierFail;
                        request.StatusText = ex.Message;
                        request.UpdateInProcess();
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    DevStatusAndInfo.UpdateRequestWithException(request, ex);
                    return false;
                }
                Thread.Sleep(Poll);
            }
        }

        /// <summary>
        /// Waits (30 s at most) until the keycard is taken off the antenna.
        /// </summary>
        public static void WaitForTicketRemoved(this GRequest request, BLLDevice bll, ReadFlags flags)
        {
            DateTime end = DateTime.Now.AddMilliseconds(RemoveWait);
            try
            {
                while (bll.IsKeycardPresent(ReadingUnit.Minute) && DateTime.Now < end)
                    Thread.Sleep(Poll);
            }
            catch (Exception ex)
            {
                DevStatusAndInfo.UpdateRequestWithException(request, ex);
            }
        }
    }
}
