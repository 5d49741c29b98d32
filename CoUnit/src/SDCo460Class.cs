/*
 * Lets managed code create a COM device object by the class GUID in its attributes and call it
 * through any of the interfaces the class lists. Every member is extern with runtime-supplied
 * code, so each call goes straight to the matching slot of the COM object, and a failing HRESULT
 * arrives as an exception instead of a return value. Creating the class with new fails with a
 * COMException when that class is not registered. Most coding and printing calls take a job object
 * as their first argument, so the object handed out by CreateCodingJob or CreatePrintJob is the
 * one passed back into them. Where two interfaces share a member name, one member is public and
 * the other is an explicit interface implementation, so the native method that runs depends on the
 * interface type the caller holds.
 */
namespace CoUnit
{
	
	
	[System.Runtime.InteropServices.ComImportAttribute()]
	[System.Runtime.InteropServices.GuidAttribute("4BD03127-E0AC-40C2-B33D-49AA88A10C4C")]
	[System.Runtime.InteropServices.ComSourceInterfacesAttribute("CoUnit._ISDDeviceEventSink\0\0")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	public partial class SDCo460Class : global::CoUnit.ISDCodingDevice, global::CoUnit.SDCo460, global::CoUnit._ISDDeviceEventSink_Event, global::CoUnit.ISDCommDevice, global::CoUnit.ISDTicketPrinterDevice, global::CoUnit.ISDEnumDeviceVersionInfo
	{
		
		/// <summary>
		/// This public InitDevice serves the interfaces that map to it implicitly. A caller holding
		/// an ISDTicketPrinterDevice reference reaches the explicit InitDevice further down
		/// instead, which is a separate native slot.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void InitDevice([System.Runtime.InteropServices.In()] int grnr, [System.Runtime.InteropServices.In()] int ntnr);
		
		/// <summary>
		/// Both values are written only by a successful call. On a failing HRESULT an exception is
		/// thrown and the out values should not be used. The ticket printer interface has its own
		/// explicit GetVersion.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion(out uint ruMajor, out uint ruMinor);
		
		/// <summary>
		/// The marshaler turns each returned BSTR into a managed string and frees the BSTR. A null
		/// BSTR comes back as a null string, so check both results before using them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetVersionString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pszDevice, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pszVersion);
		
		/// <summary>
		/// This Connect and the explicit ISDCommDevice.Connect below are separate slots. The class
		/// reference reaches this one, and only an ISDCommDevice reference reaches the other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Connect();
		
		/// <summary>
		/// The event code is passed through unchanged. Nothing on the managed side checks it, so
		/// any rejection comes back from the native side as an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void NotifyEvent([System.Runtime.InteropServices.In()] int iEvent);
		
		/// <summary>
		/// The job arrives through an out interface pointer. It is the first argument of every
		/// coding call from _Begin through _UpdateCompanyNr whose name starts with an underscore.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CreateCodingJob([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::CoUnit.SDCodingJob ppICoding);
		
		/// <summary>
		/// SpecialName with a get_ prefix marks the getter of a property that takes parameters. C#
		/// cannot declare such a property, so it is called as a method with nRawMedia and nGroupId
		/// as its indices.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern int get_ProductionMediumPosition([System.Runtime.InteropServices.In()] int nRawMedia, [System.Runtime.InteropServices.In()] int nGroupId);
		
		/// <summary>
		/// This is a one-index getter of the same kind. The int result is whatever the native side
		/// returns for nDataMedium.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern int get_ProductionIOPosition([System.Runtime.InteropServices.In()] int nDataMedium);
		
		/// <summary>
		/// This overload takes a coding job, a timeout, a print job and a notify sink in one call.
		/// The other _Begin takes a print job and a timeout only. Because their argument counts
		/// differ, the compiler never confuses the two.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, uint dwTimeout, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.ISDNotify pISDNotify);
		
		/// <summary>
		/// The other _End overload takes an SDTicketPrintJob. A bare null argument matches both and
		/// does not compile, so cast null to the intended job type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _End([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding);
		
		/// <summary>
		/// This is the setter of a parameterized property. The job is the index and nIOPosition is
		/// the assigned value. No range check happens on the managed side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern void set__IOPosition([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nIOPosition);
		
		/// <summary>
		/// This setter has the same shape as set__IOPosition. Any int reaches the native code, and
		/// a rejected value surfaces as an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern void set__MediumPosition([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nMediumPosition);
		
		/// <summary>
		/// This setter also has the same shape. The job selects where the value goes, and
		/// nNextMediumPosition is passed unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern void set__NextMediumPosition([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nNextMediumPosition);
		
		/// <summary>
		/// The property is indexed by both the job and nProperty. It is separate from set_Property
		/// below, which has no job argument and applies to the device object itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern void set__Property([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nProperty, [System.Runtime.InteropServices.In()] int nValue);
		
		/// <summary>
		/// Together with get_Property below, this forms one parameterized property on the device,
		/// indexed by nProperty, with rnValue as the value written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern void set_Property([System.Runtime.InteropServices.In()] int nProperty, [System.Runtime.InteropServices.In()] int rnValue);
		
		/// <summary>
		/// Reads the device-level property selected by nProperty. No job is involved, unlike the
		/// job-indexed set__Property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern int get_Property([System.Runtime.InteropServices.In()] int nProperty);
		
		/// <summary>
		/// The data medium comes back as an out interface pointer. It is the same IDataMedium type
		/// that _Write, _ReadLayer, _WriteLayer, _DeleteLayer and _UpdateCompanyNr take as input.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Read([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nDataMedium, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::CoUnit.IDataMedium ppIDataMedium, [System.Runtime.InteropServices.In()] uint dwOptions);
		
		/// <summary>
		/// The medium is passed as an interface pointer, not copied, so the native code works on
		/// the caller's object. dwOptions is passed unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Write([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.IDataMedium pIDataMedium, [System.Runtime.InteropServices.In()] uint dwOptions);
		
		/// <summary>
		/// Because the medium travels as an interface reference, any change the native side makes
		/// through it is visible on the caller's object after the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _ReadLayer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.IDataMedium pIDataMedium, [System.Runtime.InteropServices.In()] int nLayer);
		
		/// <summary>
		/// Takes the same medium reference and a layer number. The layer number is not checked
		/// before the call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _WriteLayer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.IDataMedium pIDataMedium, [System.Runtime.InteropServices.In()] int nLayer);
		
		/// <summary>
		/// Has the same argument shape as _ReadLayer and _WriteLayer. Only the layer number differs
		/// between calls on one medium.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _DeleteLayer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.IDataMedium pIDataMedium, [System.Runtime.InteropServices.In()] int nLayer);
		
		/// <summary>
		/// Selects the medium by number, as _Read, _Feed and _ReadSerialNr do, rather than by an
		/// IDataMedium object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Throw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nDataMedium);
		
		/// <summary>
		/// Both ints are passed unchanged. The position here has the same int type as the values
		/// given to set__MediumPosition.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Feed([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nDataMedium, [System.Runtime.InteropServices.In()] int nMediumPosition);
		
		/// <summary>
		/// szFile is marshaled to a BSTR, and a null string becomes a null BSTR. This call takes
		/// its own notify sink, separate from the one given to _Begin or _PutINotify. dwUserData is
		/// passed through as is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Download([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.ISDNotify pINotify, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFile, [System.Runtime.InteropServices.In()] uint dwFlags, [System.Runtime.InteropServices.In()] uint dwUserData);
		
		/// <summary>
		/// Both arguments are uint, so int values from elsewhere in this class need an explicit
		/// cast before they are passed here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _ChangeAddress([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] uint dwAddress, [System.Runtime.InteropServices.In()] uint dwOption);
		
		/// <summary>
		/// The three out values are valid only after a successful return. pnChipID comes back as
		/// uint, while _Repair takes nChipID as int, so feeding one into the other needs a cast.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _ReadSerialNr([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nDataMedium, [System.Runtime.InteropServices.In()] int nMediumPosition, [System.Runtime.InteropServices.In()] int nIOPosition, out uint pnChipID, out uint pdwSerialNr, out uint pdwSerialNrExt);
		
		/// <summary>
		/// The marshaler passes the address of pData. To hand over a buffer, pass ref buffer[0] and
		/// give the buffer length in nSize. An empty buffer has no first element to pass.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Repair([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nChipID, [System.Runtime.InteropServices.In()] uint dwSerialNr, [System.Runtime.InteropServices.In()] ref byte pData, [System.Runtime.InteropServices.In()] uint nSize, [System.Runtime.InteropServices.In()] uint dwOptions);
		
		/// <summary>
		/// This is a getter with a uint parameter. Its count is a plain int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern int get_NumAdjustments([System.Runtime.InteropServices.In()] uint dwType);
		
		/// <summary>
		/// Reading an adjustment needs no job, while writing one through _PutAdjustment does. The
		/// seven outs are filled together in a single call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetAdjustment([System.Runtime.InteropServices.In()] int nWhich, out int pnMdnr, out double pdStep, out double pdValue, out double pdMin, out double pdMax, out uint pdwType, out uint pdwSubType);
		
		/// <summary>
		/// GetAdjustment reports pdMin, pdMax and pdStep, but nothing here applies them to dValue.
		/// Out-of-range values are left to the native side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _PutAdjustment([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] int nWhich, [System.Runtime.InteropServices.In()] double dValue);
		
		/// <summary>
		/// Passing a managed object as ISDNotify makes the runtime expose it to COM through a
		/// callable wrapper. The object must implement that interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _PutINotify([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.ISDNotify pINotify);
		
		/// <summary>
		/// The uint result is indexed by the job. It is separate from the HRESULT, which has
		/// already become an exception by the time this is read.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern uint get__ExtendedError([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding);
		
		/// <summary>
		/// Takes a byte buffer by its first element plus its length, with no job. Contrast this
		/// with SupportedChipIDs, which is a 64-bit read-only property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetUsedChipIDs([System.Runtime.InteropServices.In()] ref byte pVal, [System.Runtime.InteropServices.In()] uint nSize);
		
		/// <summary>
		/// Takes the medium reference, a layer number and a uint value in a single call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _UpdateCompanyNr([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDCodingJob pICoding, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.IDataMedium pIDataMedium, [System.Runtime.InteropServices.In()] int nLayer, [System.Runtime.InteropServices.In()] uint nCompanyNr);
		// Newer members of the coding device interface (the Ski370 plug-in, 043, reads them).
		public virtual extern uint DeviceID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// These read-only properties have no body; each getter is extern and marked InternalCall
		/// on the accessor itself. With no setter declared, assigning to them does not compile.
		/// SupportedChipIDs is 64 bits wide, unlike the uint properties.
		/// </summary>
		public virtual extern ulong SupportedChipIDs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedMediumPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern uint SupportedIOPositions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// A read-only indexer, read as device[nCodingOperation]. Out-of-range handling is left to
		/// the native side and shows up as an exception.
		/// </summary>
		public virtual extern int this[int nCodingOperation] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		
		/// <summary>
		/// Three ints are passed unchanged. No managed code ties this call to Connect or
		/// Disconnect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetCommDevice([System.Runtime.InteropServices.In()] int nPortNr, [System.Runtime.InteropServices.In()] int nDeviceNr, [System.Runtime.InteropServices.In()] int nAddressNr);
		
		/// <summary>
		/// This explicit implementation is reachable only through an ISDCommDevice reference, for
		/// example ((ISDCommDevice)device).Connect().
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void global::CoUnit.ISDCommDevice.Connect();
		
		/// <summary>
		/// Disconnect takes no arguments. A failure surfaces as an exception, like every other call
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();
		
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Accept();
		
		/// <summary>
		/// Pass out buffer[0] so the native side receives the array address. ruLen travels in both
		/// directions, so read it after the call rather than assuming the buffer size.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Read(out byte pData, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref uint ruLen, [System.Runtime.InteropServices.In()] uint dwTimeout);
		
		/// <summary>
		/// ruLen is marked In and Out here as well, so its value after the call can differ from the
		/// length the caller passed in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Write([System.Runtime.InteropServices.In()] ref byte pData, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref uint ruLen);
		
		/// <summary>
		/// Unlike Read, uLen here goes in only, so no count of written bytes comes back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus(out byte pStatus, [System.Runtime.InteropServices.In()] uint uLen);
		
		/// <summary>
		/// uLen has no In attribute, but a by-value parameter only ever travels in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Command([System.Runtime.InteropServices.In()] uint nCmd, [System.Runtime.InteropServices.In()] ref byte pData, uint uLen);
		
		/// <summary>
		/// pnSize goes both ways, so the size after the call comes from the native side.
		/// SetParamData below takes the same nWhich selector with an in-only size.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetParamData([System.Runtime.InteropServices.In()] uint nWhich, out byte pParam, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref uint pnSize);
		
		/// <summary>
		/// The parameter bytes are passed by their first element, with nSize giving how many
		/// follow.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetParamData([System.Runtime.InteropServices.In()] uint nWhich, [System.Runtime.InteropServices.In()] ref byte pParam, [System.Runtime.InteropServices.In()] uint nSize);
		
		/// <summary>
		/// UnmanagedType.Error passes hr as a raw HRESULT value, so a failure code here is data and
		/// does not throw. Both strings go as BSTRs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Trace([System.Runtime.InteropServices.In()] int nLevel, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szAction, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szText, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int hr, [System.Runtime.InteropServices.In()] ref byte pData, [System.Runtime.InteropServices.In()] uint nSize);
		
		/// <summary>
		/// This is the ticket printer's own InitDevice slot. It is reachable only through an
		/// ISDTicketPrinterDevice reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void global::CoUnit.ISDTicketPrinterDevice.InitDevice([System.Runtime.InteropServices.In()] int grnr, [System.Runtime.InteropServices.In()] int ntnr);
		
		/// <summary>
		/// Returns the print job that the ticket calls below take first. The same job can also be
		/// given as the third argument of the four-argument _Begin.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void CreatePrintJob([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out global::CoUnit.SDTicketPrintJob ppITicketPrint);
		
		/// <summary>
		/// This explicit slot has the same signature as the public GetVersion. It is reached only
		/// through ISDTicketPrinterDevice.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void global::CoUnit.ISDTicketPrinterDevice.GetVersion(out uint puMajor, out uint puMinor);
		
		/// <summary>
		/// This explicit slot has the same BSTR handling as the public GetVersionString, including
		/// a possible null result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void global::CoUnit.ISDTicketPrinterDevice.GetVersionString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pszDevice, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pszVersion);
		
		/// <summary>
		/// The result is an int, not a bool, and it is asked per print job.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern int get_Connected([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint);
		
		/// <summary>
		/// This _Begin takes only the print job and a timeout. The four-argument overload is the
		/// one that takes a coding job.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Begin([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] uint dwTimeout);
		
		/// <summary>
		/// As with the coding _End, a bare null argument matches both overloads and must be cast to
		/// a job type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _End([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint);
		
		/// <summary>
		/// Takes the same job type as the other print calls, even though its parameter name
		/// differs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Print([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTextPrint);
		
		/// <summary>
		/// Has the same signature shape as _Print, with only the job passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Clear([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTextPrint);
		
		/// <summary>
		/// This is the setter of a property indexed by the print job, with dwTicketType as its
		/// value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern void set__TicketType([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] uint dwTicketType);
		
		/// <summary>
		/// The parameter block is passed by its first byte, with dwSize giving its length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _SetPrintParams([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] ref byte pParams, [System.Runtime.InteropServices.In()] uint dwSize);
		
		/// <summary>
		/// pTextInfo travels with its size, while szText needs no length argument because a BSTR
		/// carries its own length.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _AddText([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] ref byte pTextInfo, [System.Runtime.InteropServices.In()] uint dwInfoSize, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szText);
		
		/// <summary>
		/// Each of the two buffers is passed by reference to its first byte, with its own size
		/// argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _AddItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] ref byte pItemInfo, [System.Runtime.InteropServices.In()] uint dwInfoSize, [System.Runtime.InteropServices.In()] ref byte pItem, [System.Runtime.InteropServices.In()] uint dwSize);
		
		/// <summary>
		/// dwOption is passed unchanged. Errors arrive as exceptions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _CleanPrinter([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] uint dwOption);
		
		/// <summary>
		/// Whether erasing is available is exposed separately by the EraseTicketSupported property
		/// below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _EraseTicket([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] uint dwOption);
		
		/// <summary>
		/// This is a per-job getter. Its int result is passed straight back from the native side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern int get__PreheatStatus([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint);
		
		/// <summary>
		/// Pass out buffer[0]. pnSize goes in and out, so use its value after the call when reading
		/// the bytes.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _GetPrinterDotResistance([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, out byte pDotVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref uint pnSize);
		
		/// <summary>
		/// Takes no job and is indexed only by nWhat.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialNameAttribute()]
		public virtual extern int get_Supported([System.Runtime.InteropServices.In()] int nWhat);
		
		/// <summary>
		/// The print job and dwOption are passed as given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _SendLayout([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] uint dwOption);
		
		/// <summary>
		/// Takes only the print job.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _StoreLayout([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint);
		
		/// <summary>
		/// szData is marshaled as a BSTR, and a null string becomes a null BSTR.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void _Test([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::CoUnit.SDTicketPrintJob pISDTicketPrint, [System.Runtime.InteropServices.In()] int nWhat, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szData);
		// Newer member of the ticket printer interface (the Ski370 plug-in, 043, reads it).
		public virtual extern int EraseTicketSupported { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
