// Written for the build: the three members of ISDOpenDevice that no slice holds (ExitTicket,
// EraseTicket, SetPreheating), after their neighbours TransportTicket and SetPreheatingTimeout.
using System;
using TorvoZo.Oss.Devices;

namespace Torvozo.OEM4
{
    public partial class SDOpenDevice
    {
        /// <summary>
        /// Shared precondition check for the public calls. It returns 0, with the device index in
        /// i, when IsSecurityOK passes, CheckHandle resolves the handle and the device is open.
        /// Otherwise it returns -908, CheckHandle's own negative value, or -2. When the security
        /// check fails, i stays 0, so callers must not use i when the result is negative.
        /// </summary>
        private int CheckOpenedDevice(int nHandle, string sFunc, out int i)
        {
            int nErrorCode;
            i = 0;
            if (!IsSecurityOK(nHandle))
                nErrorCode = -908;
            else
            {
                i = CheckHandle(nHandle);
                if (i < 0)
                    nErrorCode = i;
                else if (!((TDevice)FDevices[i]).lOpened)
                    nErrorCode = -2;
                else
                    nErrorCode = 0;
            }
            // Only failures are logged here. Success is logged later by ReleaseDevice along with
            // the final code.
            if (nErrorCode < 0 && FDebug)
                __Global.WriteLog(string.Format("{0}={1}", sFunc, nErrorCode));
            return nErrorCode;
        }

        /// <summary>
        /// Common exit for the device calls. It releases only when the device holds a claim, so it
        /// also works after a call that claimed nothing. It then logs the final code and returns it
        /// unchanged.
        /// </summary>
        private int ReleaseDevice(int i, int nErrorCode, string sFunc)
        {
            if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice.IsClaimed())
                ((TDevice)FDevices[i]).oDevice.Release();
            if (FDebug)
                __Global.WriteLog(string.Format("{0}={1}", sFunc, nErrorCode));
            return nErrorCode;
        }

        /// <summary>
        /// Ejects the ticket of a Co460 or COx70 TX; nMode is the destination ticket position
        /// (0: the device's default exit).
        /// </summary>
        public int ExitTicket(int nHandle, int nMode)
        {
            int i;
            if (FDebug)
                __Global.WriteLog(string.Format("ExitTicket({0},{1})", nHandle, nMode));
            // The early return skips ReleaseDevice because nothing has been claimed yet.
            int nErrorCode = CheckOpenedDevice(nHandle, "ExitTicket", out i);
            if (nErrorCode < 0)
                return nErrorCode;

            try
            {
                Device oDevice = ((TDevice)FDevices[i]).oDevice;
                // Only Co460Device and Cox70TxDevice are handled. Any other device falls through
                // unclaimed and returns 0.
                if (oDevice is Co460Device)
                {
                    oDevice.Claim();
                    // nMode 0 uses the parameterless Eject. Any other value is cast to
                    // TicketPosition unchecked, so a number with no named member is passed on as
                    // it is.
                    if (nMode == 0)
                        ((Co460Device)oDevice).Eject();
                    else
                        ((Co460Device)oDevice).Eject((TicketPosition)nMode);
                }
                else if (oDevice is Cox70TxDevice)
                {
                    oDevice.Claim();
                    if (nMode == 0)
                        ((Cox70TxDevice)oDevice).Eject();
                    else
                        ((Cox70TxDevice)oDevice).Eject((TicketPosition)nMode);
                }
                nErrorCode = 0;
            }
            catch (DeviceException e)
            {
                // The catch does not return, so ReleaseDevice below still releases a claim taken
                // before the failure.
                nErrorCode = ErrorHandling(e, "ExitTicket");
            }
            return ReleaseDevice(i, nErrorCode, "ExitTicket");
        }

        /// <summary>
        /// Erases the ticket of a thermo-rewrite printer between nClearFrom and nClearTo (0 and 0:
        /// all of it) with the device's erase strobe time, ejecting it afterwards with lEject.
        /// </summary>
        public int EraseTicket(int nHandle, bool lEject, int nClearFrom, int nClearTo)
        {
            int i;
            if (FDebug)
                __Global.WriteLog(string.Format("EraseTicket({0},{1},{2},{3})", nHandle, lEject, nClearFrom, nClearTo));
            int nErrorCode = CheckOpenedDevice(nHandle, "EraseTicket", out i);
            if (nErrorCode < 0)
                return nErrorCode;

            try
            {
                ITicketEraser oEraser = ((TDevice)FDevices[i]).oDevice as ITicketEraser;
                if (oEraser != null)
                {
                    ((TDevice)FDevices[i]).oDevice.Claim();
                    TicketEraseParams eraseParams = new TicketEraseParams();
                    eraseParams.Eject = lEject;
                    // 0 and 0 means no range is set. Any other pair, such as 10 and 40, becomes
                    // the float range 10 to 40 as given, with no check on the order of the two
                    // values.
                    if (nClearFrom != 0 || nClearTo != 0)
                        eraseParams.EraseRange = new Range<float>(nClearFrom, nClearTo);
                    // A strobe time below 50 leaves EraseIntensity at the parameter's default. A
                    // value of 50 or more is passed as the intensity, so 80 becomes 80f.
                    if (((TDevice)FDevices[i]).nEraseStrobeTime >= 50)
                        eraseParams.EraseIntensity = Convert.ToSingle(((TDevice)FDevices[i]).nEraseStrobeTime);
                    oEraser.EraseTicket(eraseParams);
                    nErrorCode = 0;
                }
                else
                {
                    // The device cannot erase tickets.
                    nErrorCode = -904;
                }
            }
            catch (DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "EraseTicket");
            }
            return ReleaseDevice(i, nErrorCode, "EraseTicket");
        }

        /// <summary>
        /// Switches the print head preheating of a COx70 TX or an OPOS printer on or off; other
        /// devices are left as they are and the call returns 0.
        /// </summary>
        public int SetPreheating(int nHandle, bool Preheating)
        {
            int i;
            if (FDebug)
                __Global.WriteLog(string.Format("SetPreheating({0},{1})", nHandle, Preheating));
            int nErrorCode = CheckOpenedDevice(nHandle, "SetPreheating", out i);
            if (nErrorCode < 0)
                return nErrorCode;

            try
            {
                // The type check uses oBaseDevice, while the claim is taken on oDevice of the same
                // record.
                BaseDevice oBaseDevice = ((TDevice)FDevices[i]).oBaseDevice;
                if (oBaseDevice is Cox70Tx)
                {
                    ((TDevice)FDevices[i]).oDevice.Claim();
                    ((Cox70Tx)oBaseDevice).SetPreheating(Preheating);
                }
                else if (oBaseDevice is Opos)
                {
                    ((TDevice)FDevices[i]).oDevice.Claim();
                    ((Opos)oBaseDevice).SetPreheating(Preheating);
                }
                // Other device types reach this line unclaimed, so 0 is returned with nothing
                // changed.
                nErrorCode = 0;
            }
            catch (Bll4DeviceException e)
            {
                // Both exception kinds are turned into a code by ErrorHandling in the same way.
                nErrorCode = ErrorHandling(e, "SetPreheating");
            }
            catch (DeviceException e)
            {
                nErrorCode = ErrorHandling(e, "SetPreheating");
            }
            return ReleaseDevice(i, nErrorCode, "SetPreheating");
        }
    }
}
