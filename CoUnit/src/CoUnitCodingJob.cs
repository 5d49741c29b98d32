/*
 * Wraps a coding job obtained from CoUnitDevice for a given device and exposes it through
 * CodingJob. It hands the job back to CoUnitDevice.ReleaseCodingJob on disposal. Instances are
 * created through Create only.
 */
using System;

namespace CoUnit;

public class CoUnitCodingJob : IDisposable
{
    private SDCodingJob _dcomCodingJob;

    private bool _disposed;

    public SDCodingJob CodingJob
    {
        get { return _dcomCodingJob; }
    }

    private CoUnitCodingJob()
    {
    }

    private CoUnitCodingJob(SDCodingJob dcomCodingJob)
    {
        if (dcomCodingJob == null)
        {
            throw new ArgumentNullException("dcomCodingJob");
        }

        _dcomCodingJob = dcomCodingJob;
    }

    public static CoUnitCodingJob Create(ISDCodingDevice dcomCodingDevice)
    {
        if (dcomCodingDevice == null)
        {
            throw new ArgumentNullException("dcomCodingDevice");
        }

        return new CoUnitCodingJob(CoUnitDevice.CreateCodingJob(dcomCodingDevice));
    }

    protected bool Disposed
    {
        get { return _disposed; }
    }

    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases the job only on the first call and only when disposing is true; the finalizer
    /// passes false, so that path just marks the instance disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Passed by ref, so the release helper can change the stored field.
                CoUnitDevice.ReleaseCodingJob(ref _dcomCodingJob);
            }
        }

        _disposed = true;
    }

    ~CoUnitCodingJob()
    {
        Dispose(false);
    }
}
