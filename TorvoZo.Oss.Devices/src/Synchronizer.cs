using System;
using System.Threading;

namespace TorvoZo.Oss.Devices;

public sealed class Synchronizer
{
    public Synchronizer()
    {
    }
}

/// <summary>
/// Wrapper around Monitor.TryEnter() and Monitor.Enter() --
/// a simple monitor-based lock that is released on Dispose().
/// </summary>
public sealed class ObjectLocker : IDisposable
{
	// object locked by constructor
	private object? _lockedObject;

    #region Constructor/Destructor

    /// <summary>
    /// Locks the passed object if possible.
    /// This is an atomic operation so no threading or locking issues occur.
    /// </summary>
    /// <param name="objToLock">Object that should be locked. Throws an ArgumentNullException if a null was passed.</param>
    /// <param name="timeout">Lock timeout.</param>
    public ObjectLocker(object objToLock, int timeout)
    {
        if (objToLock == null)
        {
            throw new ArgumentNullException("objToLock", "object for locking must not be null!");
        }

        // On timeout nothing is held and _lockedObject stays null. Callers must check IsLocked or
        // CheckLock, and Dispose then does nothing.
        if (Monitor.TryEnter(objToLock, timeout))
        {
	        _lockedObject = objToLock;
        }
    }

	/// <summary>
	/// Locks the passed object. This is an atomic operation so no threading or locking issues occur. This constructor locks
	/// without a timeout. Be careful to handle a deadlock.
	/// </summary>
	/// <param name="objToLock">Object that should be locked. Throws an ArgumentNullException if a null was passed.</param>
	public ObjectLocker(object objToLock)
    {
        if (objToLock == null)
        {
            throw new ArgumentNullException("objToLock", "object for locking must not be null!");
        }

        // Blocks until the lock is acquired, with no upper bound.
        Monitor.Enter(objToLock);
        _lockedObject = objToLock;
    }
    #endregion

    /// <summary>
    /// Just returns if the object was locked for synchro purpose or not.
    /// </summary>
    /// <returns>true: Is Locked, false: Not locked</returns>
    public bool IsLocked() => _lockedObject != null;

	/// <summary>
	/// Check the synchro locker and throws exception in case it is not locked, i.e. when the object is being used by another
	/// thread.
	/// </summary>
	public void CheckLock()
    {
        if (_lockedObject == null)
        {
            throw new ObjectLockerException("ObjectLocker - the object is not locked!");
        }
    }

	/// <summary>
	/// Check the synchro locker and throws custom exception in case it is not locked, i.e. when the object is being used
	/// by another thread.
	/// </summary>
	/// <param name="exc">exception to be thrown in case of missing lock</param>
	public void CheckLock(Exception exc)
    {
        if (_lockedObject == null)
        {
            // The given exception instance is thrown as passed.
            throw exc;
        }
    }

    /// <summary>
    /// Releases the lock if it is held.
    /// </summary>
    public void Dispose()
    {
        // Only releases a lock this instance acquired, and a second Dispose does nothing.
        // Monitor.Exit must run on the thread that entered, or it throws
        // SynchronizationLockException.
        if (_lockedObject != null)
        {
            Monitor.Exit(_lockedObject);
            _lockedObject = null;
        }
    }
}
