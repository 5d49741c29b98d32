/*
 * Ties a device claim to a using scope. The constructor stores a non-null device. CheckClaimed
 * asks the device to claim and throws DeviceException with DeviceNotClaimed when Claim returns
 * false. Dispose later calls Release, but only if CheckClaimed was called. The flag is set before
 * the claim attempt, so a failed Claim is still followed by Release at disposal.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class DeviceClaimHelper : IDisposable
    {
        private IDevice _device;
        private bool _isClaimedCalled;
        private int _initialClaimCount;

        private DeviceClaimHelper()
        {

        }

        public DeviceClaimHelper(IDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException();
            }

            _device = device;
            if (device is ClientDevice)
            {
                _initialClaimCount = ((ClientDevice)device).ClaimCount;
            }
        }

        public void CheckClaimed()
        {
            _isClaimedCalled = true;
            if (!_device.Claim())
            {
                throw new DeviceException(DeviceErrorCode.DeviceNotClaimed);
            }
        }

        protected bool Disposed => _disposed;

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is skipped, so disposal logic never runs
            // twice through the finalizer.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_device != null && _isClaimedCalled)
                    {
                        _device.Release();
                        int claimCount = 0;
                        if (_device is ClientDevice)
                        {
                            claimCount = ((ClientDevice)_device).ClaimCount;
                        }

                        _device = null;
                    }
                }
            }

            _disposed = true;
        }

        ~DeviceClaimHelper()
        {
            // The finalizer passes false, so it never touches the device; it only marks the
            // instance as disposed.
            Dispose(false);
        }

        private bool _disposed;
    }
}
