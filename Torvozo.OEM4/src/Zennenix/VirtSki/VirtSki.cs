/*
 * Loads a native ticketing library at run time and wraps its exports for the rest of the program.
 * LoadDLLs binds each export to a delegate field. LoadPersonality then builds a managed tree in
 * FVSPers of pools, KLI and KRE entries and three device lists per personality, and LoadMaskFile
 * adds mask tables read from a binary file. Lookup helpers walk that tree by grnr, ktnr, kpnr or
 * position, mostly returning the first match in load order. Each ticket command clears FCardInfo,
 * gets a device handle lazily through GetDeviceHandle, calls the DLL and copies its answers into
 * FCardInfo, FVSImage and FEEL for callers to read through the properties. LoadDLLs must succeed
 * before anything else, and FreeAllPersonalitys must run before CloseDLLs to release devices.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;

namespace Zennenix.VirtSki
{
   /// <summary>
   /// Holds one library handle, the personality tree, the results of the latest command and one
   /// delegate per export. No locking appears here, and every command overwrites the shared
   /// FCardInfo, FVSImage and FEEL, so the values read afterwards always belong to the most recent
   /// call on this instance.
   /// </summary>
   [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
   internal class VirtSki
   {
      /// <summary>
      /// Initialisiert VirtSki.DLL
      /// </summary>
      /// <returns>Handle zur VirtSki.DLL (0 -> Fehler)</returns>
      /// <remarks>Diese Funktion muss vor jedem anderen Aufruf für VirtSki aufgerufen werden.</remarks>
      public int LoadDLLs()
      {
         string sPath;

         // wenn DLL schon da: Handle zurückgeben
         if (FVirtSkiOK)
         {
            // Repeated calls return the existing handle and leave the delegates and FVSPers
            // untouched. A real reload needs CloseDLLs first, because CloseDLLs is what clears
            // FVirtSkiOK.
            return FVirtSkiDLL;
         }

         // aktuelles Arbeitsverzeichnis holen
         sPath = System.IO.Directory.GetCurrentDirectory();
         // A directory without a trailing backslash gets one appended. The subfolder name then
         // joins into a valid path, and the same string restores the working directory after
         // loading.
         if (!sPath.EndsWith(@"\"))
         {
            sPath = sPath + @"\";
         }

         // A failure in any step, including a missing required export, goes to CloseDLLs. The
         // library is then unloaded and 0 is returned.
         try
         {
            // ins VirtSki Unterverzeichnis wechseln
            System.IO.Directory.SetCurrentDirectory(sPath + @"VSAccess");

            // DLL laden und einbinden
            FVirtSkiOK  = false;
            // The handle is kept as an int and 0 counts as failure. With a zero handle the binding
            // block is skipped, FVirtSkiOK stays false and the method returns 0 without throwing.
            FVirtSkiDLL = (int) __Global.LoadLibrary("virtski.dll");
            if (FVirtSkiDLL != 0)
            {
               // Required exports are bound directly. A missing one hands a zero pointer to
               // Marshal.GetDelegateForFunctionPointer, which throws, so a library lacking any
               // required export is never reported as loaded.
               VS_LoadPersonality            = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_LoadPersonality"), typeof(TVS_LoadPersonality)) as TVS_LoadPersonality;
               VS_FreePersonality            = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_FreePersonality"), typeof(TVS_FreePersonality)) as TVS_FreePersonality;
               VS_GetNumOfPPOs               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetNumOfPPOs"), typeof(TVS_GetNumOfPPOs)) as TVS_GetNumOfPPOs;
               VS_GetPPOponr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetPPOponr"), typeof(TVS_GetPPOponr)) as TVS_GetPPOponr;
               VS_GetPPOgsnr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetPPOgsnr"), typeof(TVS_GetPPOgsnr)) as TVS_GetPPOgsnr;
               VS_GetPPOpobz                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetPPOpobz"), typeof(TVS_GetPPOpobz)) as TVS_GetPPOpobz;
               VS_GetNumOfKLIs               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetNumOfKLIs"), typeof(TVS_GetNumOfKLIs)) as TVS_GetNumOfKLIs;
               // Optional export, bound through GetOptionalProc. When it is null, LoadPersonality
               // gives every KLI the apid 1.
               VS_GetKLIapid                 = GetOptionalProc("VS_GetKLIapid", typeof(TVS_GetKLIapid)) as TVS_GetKLIapid;
               VS_GetKLIktnr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKLIktnr"), typeof(TVS_GetKLIktnr)) as TVS_GetKLIktnr;
               VS_GetKLIponr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKLIponr"), typeof(TVS_GetKLIponr)) as TVS_GetKLIponr;
               VS_GetKLIlikn                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKLIlikn"), typeof(TVS_GetKLIlikn)) as TVS_GetKLIlikn;
               VS_GetKLIlile                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKLIlile"), typeof(TVS_GetKLIlile)) as TVS_GetKLIlile;
               VS_GetKLIktbz                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKLIktbz"), typeof(TVS_GetKLIktbz)) as TVS_GetKLIktbz;
               VS_GetNumOfKREs               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetNumOfKREs"), typeof(TVS_GetNumOfKREs)) as TVS_GetNumOfKREs;
               VS_GetKREkpnr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKREkpnr"), typeof(TVS_GetKREkpnr)) as TVS_GetKREkpnr;
               VS_GetKREponr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKREponr"), typeof(TVS_GetKREponr)) as TVS_GetKREponr;
               VS_GetKRErekn                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKRErekn"), typeof(TVS_GetKRErekn)) as TVS_GetKRErekn;
               VS_GetKRErele                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKRErele"), typeof(TVS_GetKRErele)) as TVS_GetKRErele;
               VS_GetKREkpbz                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetKREkpbz"), typeof(TVS_GetKREkpbz)) as TVS_GetKREkpbz;
               VS_GetNumOfGGRs               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetNumOfGGRs"), typeof(TVS_GetNumOfGGRs)) as TVS_GetNumOfGGRs;
               VS_GetGGRgrnr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGGRgrnr"), typeof(TVS_GetGGRgrnr)) as TVS_GetGGRgrnr;
               VS_GetGGRponr                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGGRponr"), typeof(TVS_GetGGRponr)) as TVS_GetGGRponr;
               VS_GetGGRiskc                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGGRiskc"), typeof(TVS_GetGGRiskc)) as TVS_GetGGRiskc;
               VS_GetGGRisle                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGGRisle"), typeof(TVS_GetGGRisle)) as TVS_GetGGRisle;
               VS_GetGGRgrbz                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGGRgrbz"), typeof(TVS_GetGGRgrbz)) as TVS_GetGGRgrbz;
               VS_GetGGRinfo                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGGRinfo"), typeof(TVS_GetGGRinfo)) as TVS_GetGGRinfo;
               VS_CreateDevice               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_CreateDevice"), typeof(TVS_CreateDevice)) as TVS_CreateDevice;
               VS_DeleteDevice               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_DeleteDevice"), typeof(TVS_DeleteDevice)) as TVS_DeleteDevice;
               VS_GetDeviceID                = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetDeviceID"), typeof(TVS_GetDeviceID)) as TVS_GetDeviceID;
               VS_GetDeviceName              = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetDeviceName"), typeof(TVS_GetDeviceName)) as TVS_GetDeviceName;
               VS_GetGroupID                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGroupID"), typeof(TVS_GetGroupID)) as TVS_GetGroupID;
               VS_GetGroupName               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetGroupName"), typeof(TVS_GetGroupName)) as TVS_GetGroupName;
               VS_GetLockTime                = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetLockTime"), typeof(TVS_GetLockTime)) as TVS_GetLockTime;
               // Optional. GetDeviceNumber tests this delegate and returns -1 when it is null.
               VS_GetDeviceNumber            = GetOptionalProc("VS_GetDeviceNumber", typeof(TVS_GetDeviceNumber)) as TVS_GetDeviceNumber;
               VS_ProcessLayer               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_ProcessLayer"), typeof(TVS_ProcessLayer)) as TVS_ProcessLayer;
               VS_ReadLayer                  = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_ReadLayer"), typeof(TVS_ReadLayer)) as TVS_ReadLayer;
               VS_CreateLayerImage           = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_CreateLayerImage"), typeof(TVS_CreateLayerImage)) as TVS_CreateLayerImage;
               VS_GetLayerImage              = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetLayerImage"), typeof(TVS_GetLayerImage)) as TVS_GetLayerImage;
               VS_SetSerialNumber            = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_SetSerialNumber"), typeof(TVS_SetSerialNumber)) as TVS_SetSerialNumber;
               VS_GetNumOfFixeBits           = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetNumOfFixeBits"), typeof(TVS_GetNumOfFixeBits)) as TVS_GetNumOfFixeBits;
               VS_GetNumOfVarBits            = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetNumOfVarBits"), typeof(TVS_GetNumOfVarBits)) as TVS_GetNumOfVarBits;
               VS_SignalPassage              = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_SignalPassage"), typeof(TVS_SignalPassage)) as TVS_SignalPassage;
               VS_ResetState                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_ResetState"), typeof(TVS_ResetState)) as TVS_ResetState;
               VS_GetDisplay1                = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetDisplay1"), typeof(TVS_GetDisplay1)) as TVS_GetDisplay1;
               VS_GetDisplay2                = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetDisplay2"), typeof(TVS_GetDisplay2)) as TVS_GetDisplay2;
               VS_GetLight                   = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetLight"), typeof(TVS_GetLight)) as TVS_GetLight;
               VS_GetTurnstileStatus         = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetTurnstileStatus"), typeof(TVS_GetTurnstileStatus)) as TVS_GetTurnstileStatus;
               VS_GetNumOfSounds             = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetNumOfSounds"), typeof(TVS_GetNumOfSounds)) as TVS_GetNumOfSounds;
               VS_GetSoundFrequency          = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetSoundFrequency"), typeof(TVS_GetSoundFrequency)) as TVS_GetSoundFrequency;
               VS_GetSoundDuration           = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetSoundDuration"), typeof(TVS_GetSoundDuration)) as TVS_GetSoundDuration;
               VS_GetCurREPU                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurREPU"), typeof(TVS_GetCurREPU)) as TVS_GetCurREPU;
               VS_GetCurANPU                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurANPU"), typeof(TVS_GetCurANPU)) as TVS_GetCurANPU;
               VS_GetCurREST                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurREST"), typeof(TVS_GetCurREST)) as TVS_GetCurREST;
               VS_GetCurKTNR                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurKTNR"), typeof(TVS_GetCurKTNR)) as TVS_GetCurKTNR;
               VS_GetCurLIKN                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurLIKN"), typeof(TVS_GetCurLIKN)) as TVS_GetCurLIKN;
               VS_GetCurWETY                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurWETY"), typeof(TVS_GetCurWETY)) as TVS_GetCurWETY;
               VS_GetCurZTTY                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurZTTY"), typeof(TVS_GetCurZTTY)) as TVS_GetCurZTTY;
               VS_GetCurZTWE                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurZTWE"), typeof(TVS_GetCurZTWE)) as TVS_GetCurZTWE;
               VS_GetCurKTBZ                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurKTBZ"), typeof(TVS_GetCurKTBZ)) as TVS_GetCurKTBZ;
               VS_GetCurLILE                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurLILE"), typeof(TVS_GetCurLILE)) as TVS_GetCurLILE;
               // Both optional. ReadCard sets depot to 0 without VS_IsDepot, and GetExpiryDate
               // keeps the default expiry without VS_GetExpiry.
               VS_IsDepot                    = GetOptionalProc("VS_IsDepot", typeof(TVS_IsDepot)) as TVS_IsDepot;
               VS_GetExpiry                  = GetOptionalProc("VS_GetExpiry", typeof(TVS_GetExpiry)) as TVS_GetExpiry;
               VS_GetCurKPNR                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurKPNR"), typeof(TVS_GetCurKPNR)) as TVS_GetCurKPNR;
               VS_GetCurREKN                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurREKN"), typeof(TVS_GetCurREKN)) as TVS_GetCurREKN;
               VS_GetCurKPBZ                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurKPBZ"), typeof(TVS_GetCurKPBZ)) as TVS_GetCurKPBZ;
               VS_GetCurRELE                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurRELE"), typeof(TVS_GetCurRELE)) as TVS_GetCurRELE;
               VS_GetCurESNR                 = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurESNR"), typeof(TVS_GetCurESNR)) as TVS_GetCurESNR;
               // When VS_GetCurUSEC is missing, the commands read usec from ticket info item 11
               // and set vipb to 0. VS_GetCurVIPB is only called when VS_GetCurUSEC is bound.
               VS_GetCurUSEC                 = GetOptionalProc("VS_GetCurUSEC", typeof(TVS_GetCurUSEC)) as TVS_GetCurUSEC;
               VS_GetCurVIPB                 = GetOptionalProc("VS_GetCurVIPB", typeof(TVS_GetCurVIPB)) as TVS_GetCurVIPB;
               // Debit and credit values are sent only when both setters are bound.
               // VS_SetDebitValue alone is enough for the reset that follows each ticket command.
               VS_SetDebitValue              = GetOptionalProc("VS_SetDebitValue", typeof(TVS_SetDebitValue)) as TVS_SetDebitValue;
               VS_SetCreditValue             = GetOptionalProc("VS_SetCreditValue", typeof(TVS_SetCreditValue)) as TVS_SetCreditValue;
               // When null, the hour-check value is simply not passed to the device before checks
               // and reads.
               VS_SetHourCheck               = GetOptionalProc("VS_SetHourCheck", typeof(TVS_SetHourCheck)) as TVS_SetHourCheck;
               // Every use of point correction tests this delegate for null first: in device
               // creation, in GetDeviceHandle, in the -533 retries and in SetPointCorrection.
               VS_SetPointCorrection         = GetOptionalProc("VS_SetPointCorrection", typeof(TVS_SetPointCorrection)) as TVS_SetPointCorrection;
               VS_GetTicketInfo              = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetTicketInfo"), typeof(TVS_GetTicketInfo)) as TVS_GetTicketInfo;
               VS_GetCurEELRow               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurEELRow"), typeof(TVS_GetCurEELRow)) as TVS_GetCurEELRow;
               VS_ReadLayerReal              = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_ReadLayerReal"), typeof(TVS_ReadLayerReal)) as TVS_ReadLayerReal;
               VS_GetPermissionID            = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetPermissionID"), typeof(TVS_GetPermissionID)) as TVS_GetPermissionID;
               VS_SetTransactionCheck        = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_SetTransactionCheck"), typeof(TVS_SetTransactionCheck)) as TVS_SetTransactionCheck;
               VS_SetCheckMask               = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_SetCheckMask"), typeof(TVS_SetCheckMask)) as TVS_SetCheckMask;
               VS_GetCurrentBarcodeString    = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetCurrentBarcodeString"), typeof(TVS_GetCurrentBarcodeString)) as TVS_GetCurrentBarcodeString;
               VS_GetBarcodeSerialnumber     = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetBarcodeSerialnumber"), typeof(TVS_GetBarcodeSerialnumber)) as TVS_GetBarcodeSerialnumber;
               VS_GetBarcodeDeviceID         = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetBarcodeDeviceID"), typeof(TVS_GetBarcodeDeviceID)) as TVS_GetBarcodeDeviceID;
               VS_GetBarcodeCompanyID        = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_GetBarcodeCompanyID"), typeof(TVS_GetBarcodeCompanyID)) as TVS_GetBarcodeCompanyID;
               VS_BarcodeToVirtualLayer      = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(FVirtSkiDLL, "VS_BarcodeToVirtualLayer"), typeof(TVS_BarcodeToVirtualLayer)) as TVS_BarcodeToVirtualLayer;
               // A new collection drops any personality entries left from an earlier load. Those
               // entries are not freed in the DLL here.
               FVSPers                       = new System.Collections.ObjectModel.Collection<TVSPers>();
               // Set last, so the flag becomes true only after every required export has been
               // bound without an exception.
               FVirtSkiOK                    = true;
            }
         }
         catch (Exception)
         {
            CloseDLLs();
         }

         // wieder zurückwechseln
         System.IO.Directory.SetCurrentDirectory(sPath);

         // Returns the handle even when it is 0. The lookup methods walk FVSPers without a null
         // test, so they need a successful load before they are called.
         return FVirtSkiDLL;
      }


      /// <summary>
      /// Benutzt DLLs wieder freigeben
      /// </summary>
      /// <remarks>Diese Funktion sollte bei Beendigung des Prozesses aufgerufen werden.</remarks>
      public void CloseDLLs()
      {
         // Does nothing when no handle is held, so a second call has no effect.
         if (FVirtSkiDLL != 0)
         {
            // The delegate fields still point into the freed module. Only FVirtSkiOK going false
            // keeps the commands from calling them. Personalities and devices are not released
            // here; FreeAllPersonalitys does that and needs the library still loaded.
            __Global.FreeLibrary(FVirtSkiDLL);
            FVirtSkiDLL = 0;
            FVirtSkiOK  = false;
         }
      }


      /// <summary>
      /// Liefert den Delegate zu einem optionalen Export oder null, wenn er fehlt.
      /// </summary>
      private Delegate GetOptionalProc(string sName, Type t)
      {
         // Looks the export up by name. A zero pointer means the loaded library does not export
         // that name.
         IntPtr p = __Global.GetProcAddress(FVirtSkiDLL, sName);
         if (p == IntPtr.Zero)
         {
            return null;
         }
         // Returned as a plain Delegate. LoadDLLs casts it with as to the concrete delegate type,
         // so the field ends up null whenever this method returns null.
         return Marshal.GetDelegateForFunctionPointer(p, t);
      }


      /// <summary>
      /// Lädt eine Personality und gibt die ID zurück.
      /// </summary>
      /// <returns>Personality ID (&lt; 0 -> Fehler)</returns>
      /// <param name="fn">Dateiname der Personality.</param>
      public int LoadPersonality(string fn)
      {
         int n;        // Loop Count
         int n2;       // Anzahl KLIs, KREs, GGRs
         int n3;       // KLI[n3], KRE[n3], GGR[n3]
         int nGrNr;    // Kasse/Leser-Kennung
         int nPoNr;    // Ausgewählte Pool-Nummer
         int n1;       // Anzahl Pools
         TVSString RetStr = new TVSString();
         TString FileName;

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            // Returns -1 without touching FPersID, so vsPersID still reports the previous load.
            return -1;
         }

         // Windows Stringstruktur initialisieren
         FileName      = new TString();
         FileName.Data = fn;

         // Personality laden
         FPersID = VS_LoadPersonality(FileName);

         // nur wenn Personality geladen
         if (FPersID >= 0)
         {
            // The personality entry is filled completely before it is added to FVSPers at the end,
            // so its pool list is never seen half built.
            TVSPers PersItem = new TVSPers();
            PersItem.Pool = new System.Collections.ObjectModel.Collection<TVSPool>();

            // nPID is the DLL's personality ID. FreePersonality, LoadMaskFile and GetDeviceHandle
            // match on it, while the index-based getters use the position in FVSPers instead.
            PersItem.nPID = FPersID;
            PersItem.sName = fn;

            // Masken Array initialisieren
            PersItem.Mask = new System.Collections.ObjectModel.Collection<TVSMask>();

            // alle Pools
            n1 = VS_GetNumOfPPOs(FPersID);
            // Pools are fetched by index from 0 to n1-1. A count of 0 or less leaves the pool list
            // empty.
            for (n = 0; n <= n1 - 1; n++)
            {
               TVSPool PoolItem = new TVSPool();
               PoolItem.Kassa     = new System.Collections.ObjectModel.Collection<TVSGGR>();
               PoolItem.Leser     = new System.Collections.ObjectModel.Collection<TVSGGR>();
               PoolItem.MIZ       = new System.Collections.ObjectModel.Collection<TVSGGR>();
               PoolItem.KLI       = new System.Collections.ObjectModel.Collection<TVSKLI>();
               PoolItem.KRE       = new System.Collections.ObjectModel.Collection<TVSKRE>();

               // PoolStruktur initialisieren
               PoolItem.ponr      = VS_GetPPOponr(FPersID, n);
               PoolItem.gsnr      = VS_GetPPOgsnr(FPersID, n);
               // RetStr is one buffer reused for every string export. Each string is read out
               // through Data right after its call, before the next call writes into the same
               // buffer.
               VS_GetPPOpobz(FPersID, n, ref RetStr);
               PoolItem.pobz      = RetStr.Data;

               // alle KLIs
               n2 = VS_GetNumOfKLIs(FPersID);
               // For every pool, all KLIs of the personality are scanned and kept only when their
               // ponr equals this pool's ponr. A KLI whose ponr matches no pool ends up in no
               // list, and the scan cost grows with pools times entries.
               for (n3 = 0; n3 <= n2 - 1; n3++)
               {
                  nPoNr = VS_GetKLIponr(FPersID, n3);
                  if (nPoNr == PoolItem.ponr)
                  {
                     // KLI Struktur initialisieren
                     TVSKLI KLIItem = new TVSKLI();

                     if (VS_GetKLIapid != null)
                     {
                        KLIItem.apid      = VS_GetKLIapid(FPersID, n3);
                     }
                     else
                     {
                        // Default application ID used when the DLL has no apid export. GetAPID
                        // falls back to the same value for an unknown ktnr.
                        KLIItem.apid      = 1;
                     }
                     KLIItem.ktnr      = VS_GetKLIktnr(FPersID, n3);
                     KLIItem.likn      = VS_GetKLIlikn(FPersID, n3);
                     VS_GetKLIlile(FPersID, n3, ref RetStr);
                     KLIItem.lile      = RetStr.Data;
                     VS_GetKLIktbz(FPersID, n3, ref RetStr);
                     KLIItem.ktbz      = RetStr.Data;

                     // KLI Adresse in PPO Struktur merken
                     PoolItem.KLI.Add(KLIItem);
                  }
               }

               // alle KREs
               n2 = VS_GetNumOfKREs(FPersID);
               for (n3 = 0; n3 <= n2 - 1; n3++)
               {
                  nPoNr = VS_GetKREponr(FPersID, n3);
                  if (nPoNr == PoolItem.ponr)
                  {
                     // KRE Struktur initialisieren
                     TVSKRE KREItem = new TVSKRE();
                     KREItem.kpnr      = VS_GetKREkpnr(FPersID, n3);
                     KREItem.rekn      = VS_GetKRErekn(FPersID, n3);
                     VS_GetKRErele(FPersID, n3, ref RetStr);
                     KREItem.rele      = RetStr.Data;
                     VS_GetKREkpbz(FPersID, n3, ref RetStr);
                     KREItem.kpbz      = RetStr.Data;

                     // KRE Adresse in PPO Struktur merken
                     PoolItem.KRE.Add(KREItem);
                  }
               }

               // alle Devices
               n2 = VS_GetNumOfGGRs(FPersID);
               // Each device goes into exactly one list. An iskc above 0 puts it into Kassa with
               // kalenr 1. Otherwise an isle above 0 puts it into Leser with kalenr 0, and
               // anything else goes into MIZ with kalenr 2.
               for (n3 = 0; n3 <= n2 - 1; n3++)
               {
                  nPoNr = VS_GetGGRponr(FPersID, n3);
                  if (nPoNr == PoolItem.ponr)
                  {
                     // handelt sich um eine Kasse ?
                     nGrNr = VS_GetGGRiskc(FPersID, n3);
                     if (nGrNr > 0)
                     {
                        // DEVICE Struktur initialisieren
                        TVSGGR DevItem = new TVSGGR();
                        // A devid of -1 means no live device exists yet. GetDeviceHandle creates
                        // one on first use and stores its handle here.
                        DevItem.devid      = -1;
                        DevItem.grnr       = VS_GetGGRgrnr(FPersID, n3);
                        DevItem.kalenr     = 1;
                        // Info items 1 to 7 fill kanr, stid, sper, lift, sek1, sek2 and tolz in
                        // that order. The same mapping repeats in all three branches, so a change
                        // must be made in each.
                        DevItem.kanr       = VS_GetGGRinfo(FPersID, n3, 1);
                        DevItem.stid       = VS_GetGGRinfo(FPersID, n3, 2);
                        DevItem.sper       = VS_GetGGRinfo(FPersID, n3, 3);
                        DevItem.lift       = VS_GetGGRinfo(FPersID, n3, 4);
                        DevItem.sek1       = VS_GetGGRinfo(FPersID, n3, 5);
                        DevItem.sek2       = VS_GetGGRinfo(FPersID, n3, 6);
                        DevItem.tolz       = VS_GetGGRinfo(FPersID, n3, 7);
                        VS_GetGGRgrbz(FPersID, n3, ref RetStr);
                        DevItem.grbz       = RetStr.Data;
                        // A temporary device is created only to read its group ID and name, and it
                        // is deleted again straight away. nPoNr is reused here to hold that device
                        // handle, not a pool number.
                        nPoNr = VS_CreateDevice(FPersID, DevItem.grnr);
                        // If creation fails, grpnr and grpbz keep their defaults and the device is
                        // still listed.
                        if (nPoNr >= 0)
                        {
                           if (VS_SetPointCorrection != null)
                           {
                              // Point correction is switched off before the group is queried, just
                              // as GetDeviceHandle does for lasting devices.
                              VS_SetPointCorrection(nPoNr, 0);
                           }
                           DevItem.grpnr      = VS_GetGroupID(nPoNr);
                           VS_GetGroupName(nPoNr, ref RetStr);
                           DevItem.grpbz      = RetStr.Data;
                           // The temporary handle is never stored in devid, so no device from this
                           // scan stays alive.
                           VS_DeleteDevice(nPoNr);
                        }

                        // DEVICE Adresse in Pool-Struktur merken
                        PoolItem.Kassa.Add(DevItem);
                     }
                     else
                     {
                        // KAL-Leser ?
                        nGrNr = VS_GetGGRisle(FPersID, n3);
                        // Only tested when iskc is not positive, so a device flagged both ways
                        // counts as Kassa.
                        if (nGrNr > 0)
                        {
                           // DEVICE Struktur initialisieren
                           TVSGGR DevItem = new TVSGGR();
                           DevItem.devid      = -1;
                           DevItem.grnr       = VS_GetGGRgrnr(FPersID, n3);
                           DevItem.kalenr     = 0;
                           DevItem.kanr       = VS_GetGGRinfo(FPersID, n3, 1);
                           DevItem.stid       = VS_GetGGRinfo(FPersID, n3, 2);
                           DevItem.sper       = VS_GetGGRinfo(FPersID, n3, 3);
                           DevItem.lift       = VS_GetGGRinfo(FPersID, n3, 4);
                           DevItem.sek1       = VS_GetGGRinfo(FPersID, n3, 5);
                           DevItem.sek2       = VS_GetGGRinfo(FPersID, n3, 6);
                           DevItem.tolz       = VS_GetGGRinfo(FPersID, n3, 7);
                           VS_GetGGRgrbz(FPersID, n3, ref RetStr);
                           DevItem.grbz       = RetStr.Data;
                           // Same create, query and delete sequence as for Kassa devices.
                           nPoNr = VS_CreateDevice(FPersID, DevItem.grnr);
                           if (nPoNr >= 0)
                           {
                              if (VS_SetPointCorrection != null)
                              {
                                 VS_SetPointCorrection(nPoNr, 0);
                              }
                              DevItem.grpnr      = VS_GetGroupID(nPoNr);
                              VS_GetGroupName(nPoNr, ref RetStr);
                              DevItem.grpbz      = RetStr.Data;
                              VS_DeleteDevice(nPoNr);
                           }

                           // DEVICE Adresse in Pool-Struktur merken
                           PoolItem.Leser.Add(DevItem);
                        }
                        else
                        {
                           // DEVICE Struktur initialisieren
                           TVSGGR DevItem = new TVSGGR();
                           DevItem.devid      = -1;
                           DevItem.grnr       = VS_GetGGRgrnr(FPersID, n3);
                           // MIZ devices are found by GetGRBZ, GetGGBZ, GetGGNR, GetPOBZ, GetPONR
                           // and GetGSNR. GetDeviceHandle and GetDeviceNumber search only Kassa
                           // and Leser, though.
                           DevItem.kalenr     = 2;
                           DevItem.kanr       = VS_GetGGRinfo(FPersID, n3, 1);
                           DevItem.stid       = VS_GetGGRinfo(FPersID, n3, 2);
                           DevItem.sper       = VS_GetGGRinfo(FPersID, n3, 3);
                           DevItem.lift       = VS_GetGGRinfo(FPersID, n3, 4);
                           DevItem.sek1       = VS_GetGGRinfo(FPersID, n3, 5);
                           DevItem.sek2       = VS_GetGGRinfo(FPersID, n3, 6);
                           DevItem.tolz       = VS_GetGGRinfo(FPersID, n3, 7);
                           VS_GetGGRgrbz(FPersID, n3, ref RetStr);
                           DevItem.grbz       = RetStr.Data;
                           nPoNr = VS_CreateDevice(FPersID, DevItem.grnr);
                           if (nPoNr >= 0)
                           {
                              if (VS_SetPointCorrection != null)
                              {
                                 VS_SetPointCorrection(nPoNr, 0);
                              }
                              DevItem.grpnr      = VS_GetGroupID(nPoNr);
                              VS_GetGroupName(nPoNr, ref RetStr);
                              DevItem.grpbz      = RetStr.Data;
                              VS_DeleteDevice(nPoNr);
                           }

                           // DEVICE Adresse in Pool-Struktur merken
                           PoolItem.MIZ.Add(DevItem);
                        }
                     }
                  }
               }

               // Pool Adresse in Kopf-Struktur merken
               PersItem.Pool.Add(PoolItem);
            }

            // Reached only when the DLL returned a non-negative ID. After a failure nothing is
            // recorded and the negative ID is returned.
            FVSPers.Add(PersItem);
         }

         // The same value stays in FPersID for vsPersID, whether the load succeeded or not.
         return FPersID;
      }


      /// <summary>
      /// Lädt die Masken einer Personality.
      /// </summary>
      /// <returns>0 bei Erfolg, &lt; 0 bei Fehler.</returns>
      /// <param name="nPersID">Personality ID.</param>
      /// <param name="fn">Dateiname der Maskendatei.</param>
      public int LoadMaskFile(int nPersID, string fn)
      {
         int         n;        // Loop Count
         int         m;        // FVSPers[m]
         int         ret;      // Länge des gelesenen Eintrags
         int         k;        // Property-Index
         int         anz;
         FileStream  fs;
         BinaryReader br;
         bool        lPersFound;
         byte[]      arr;
         TVSMask     TmpMask;
         System.Collections.ArrayList PropArray_TKGU;
         System.Collections.ArrayList PropArray_TKKM;          
         System.Collections.ArrayList PropArray_TKZZ;
         System.Collections.ArrayList PropArray_TKMZ;
         System.Collections.ArrayList PropArray_TKMV;
         System.Collections.ArrayList PropArray_TKDF;
         System.Collections.ArrayList PropArray_TKZI;
         System.Collections.ArrayList PropArray_TGGR;
         System.Collections.ArrayList PropArray_TKLI;
         System.Collections.ArrayList PropArray_TKRE;
         System.Collections.ArrayList PropArray_TWFX;
         System.Collections.ArrayList PropArray_TPPO;
         System.Collections.ArrayList PropArray_TMZZ;
         System.Collections.ArrayList PropArray_TGGG;
         System.Collections.ArrayList PropArray_TMTZ;
         System.Collections.ArrayList PropArray_TPSZ;
         System.Collections.ArrayList PropArray_TPSA;
         System.Collections.ArrayList PropArray_TKLI2;

         // aktuelle PersID muss vorhanden sein
         if (FVSPers == null)
         {
            // FVSPers is null until LoadDLLs has succeeded, so -3 means the library was never
            // loaded.
            return -3;
         }
         lPersFound = false;
         // The ID must belong to a personality already in FVSPers, or -4 is returned. The same
         // search runs again at the end, when the data is attached.
         for (m = 0; m <= FVSPers.Count - 1; m++)
         {
            if (FVSPers[m].nPID == nPersID)
            {
               lPersFound = true;
               break;
            }
         }
         if (!lPersFound)
         {
            return -4;
         }

         // File öffnen
         fs = new System.IO.FileStream(fn, FileMode.Open, FileAccess.Read);
         br = new System.IO.BinaryReader(fs);
         // MASKFile Kennung lesen
         arr  = br.ReadBytes(4);
         // The first four bytes must be the ASCII letters M, A, S and K. Anything else closes the
         // reader and the stream and returns -5.
         if (arr[0] != (int)'M' || arr[1] != (int)'A' || arr[2] != (int)'S' || arr[3] != (int)'K')
         {
            // keine MASKFile Struktur
            br.Close();
            fs.Close();
            return -5;
         }
         // One TVSMask collects every table from this file. It is appended to the personality's
         // Mask list only at the end, so each further load adds another mask, which the lookups
         // search after the earlier ones.
         TmpMask = new TVSMask();

         PropArray_TKGU = null;
         // Each property array lists one type's public properties with their type codes, in the
         // order reflection returns them. The read loops below take the file fields in exactly
         // that order, so a type's property order and the file layout must match.
         GetPropertyArray("Zennenix.VirtSki.TKGU", ref PropArray_TKGU);
         PropArray_TKKM = null;
         GetPropertyArray("Zennenix.VirtSki.TKKM", ref PropArray_TKKM);
         PropArray_TKZZ = null;
         GetPropertyArray("Zennenix.VirtSki.TKZZ", ref PropArray_TKZZ);
         PropArray_TKMZ = null;
         GetPropertyArray("Zennenix.VirtSki.TKMZ", ref PropArray_TKMZ);
         PropArray_TKMV = null;
         GetPropertyArray("Zennenix.VirtSki.TKMV", ref PropArray_TKMV);
         PropArray_TKDF = null;
         GetPropertyArray("Zennenix.VirtSki.TKDF", ref PropArray_TKDF);
         PropArray_TKZI = null;
         GetPropertyArray("Zennenix.VirtSki.TKZI", ref PropArray_TKZI);
         PropArray_TGGR = null;
         GetPropertyArray("Zennenix.VirtSki.TGGR", ref PropArray_TGGR);
         PropArray_TKLI = null;
         GetPropertyArray("Zennenix.VirtSki.TKLI", ref PropArray_TKLI);
         PropArray_TKRE = null;
         GetPropertyArray("Zennenix.VirtSki.TKRE", ref PropArray_TKRE);
         PropArray_TWFX = null;
         GetPropertyArray("Zennenix.VirtSki.TWFX", ref PropArray_TWFX);
         PropArray_TPPO = null;
         GetPropertyArray("Zennenix.VirtSki.TPPO", ref PropArray_TPPO);
         PropArray_TMZZ = null;
         GetPropertyArray("Zennenix.VirtSki.TMZZ", ref PropArray_TMZZ);
         PropArray_TGGG = null;
         GetPropertyArray("Zennenix.VirtSki.TGGG", ref PropArray_TGGG);
         PropArray_TMTZ = null;
         GetPropertyArray("Zennenix.VirtSki.TMTZ", ref PropArray_TMTZ);
         PropArray_TPSZ = null;
         GetPropertyArray("Zennenix.VirtSki.TPSZ", ref PropArray_TPSZ);
         PropArray_TPSA = null;
         GetPropertyArray("Zennenix.VirtSki.TPSA", ref PropArray_TPSA);
         PropArray_TKLI2 = null;
         // The TKLI2 definitions are always fetched, but that table is read only for version 3 and
         // higher.
         GetPropertyArray("Zennenix.VirtSki.TKLI2", ref PropArray_TKLI2);
         //
         // Versionsstruktur lesen
         //
         ushort ver = (ushort)br.ReadInt16();
         // The version is read as a little-endian 16-bit value and 0 is rejected with -5. Version
         // 2 adds the coded block at the end of the file, and version 3 adds the TKLI2 table after
         // it.
         if (ver < 1)
         {
            return -5;
         }

         // TKGU lesen
         TmpMask.KGU = new System.Collections.ObjectModel.Collection<TKGU>();
         // Every table starts with an Int32 record count. A count of 0 or a negative one skips the
         // loop and leaves an empty collection.
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKGU TmpKGU = new TKGU();
            // TKGU reads only Int32 properties. Properties of any other type code consume no bytes
            // and keep their defaults, and the same holds for unhandled codes in every table
            // below.
            for (k = 0; k <= PropArray_TKGU.Count - 1; k++)
            {
               if (((PropArray_TKGU[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKGU.SetProperty(TmpKGU, (PropArray_TKGU[k] as TField).sField, br.ReadInt32());
               }
            }
            TmpMask.KGU.Add(TmpKGU);
         }

         // TKKM lesen
         TmpMask.KKM = new System.Collections.ObjectModel.Collection<TKKM>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKKM TmpKKM = new TKKM();
            for (k = 0; k <= PropArray_TKKM.Count - 1; k++)
            {
               if (((PropArray_TKKM[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKKM.SetProperty(TmpKKM, (PropArray_TKKM[k] as TField).sField, br.ReadInt32());
               }
               else if (((PropArray_TKKM[k] as TField).oType) == TypeCode.String)
               {
                  // For strings the Int32 prefix is only a presence flag. -1 means no string
                  // follows and the property stays unset. Any other value is discarded, and
                  // BinaryReader.ReadString reads its own length-prefixed string.
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpKKM.SetProperty(TmpKKM, (PropArray_TKKM[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.KKM.Add(TmpKKM);
         }

         // TKZZ lesen
         TmpMask.KZZ = new System.Collections.ObjectModel.Collection<TKZZ>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKZZ TmpKZZ = new TKZZ();
            for (k = 0; k <= PropArray_TKZZ.Count - 1; k++)
            {
               // Byte, Int16 and Int32 properties take one, two and four bytes in property order.
               // A record with Byte, Int32 and Int16 properties, for example, consumes 1 + 4 + 2 =
               // 7 bytes.
               if (((PropArray_TKZZ[k] as TField).oType) == TypeCode.Byte)
               {
                  TmpKZZ.SetProperty(TmpKZZ, (PropArray_TKZZ[k] as TField).sField, br.ReadByte());
               }
               else if (((PropArray_TKZZ[k] as TField).oType) == TypeCode.Int16)
               {
                  TmpKZZ.SetProperty(TmpKZZ, (PropArray_TKZZ[k] as TField).sField, br.ReadInt16());
               }
               else if (((PropArray_TKZZ[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKZZ.SetProperty(TmpKZZ, (PropArray_TKZZ[k] as TField).sField, br.ReadInt32());
               }
            }
            TmpMask.KZZ.Add(TmpKZZ);
         }

         // TKMZ lesen
         TmpMask.KMZ = new System.Collections.ObjectModel.Collection<TKMZ>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKMZ TmpKMZ = new TKMZ();
            for (k = 0; k <= PropArray_TKMZ.Count - 1; k++)
            {
               // TKMZ mixes Int16, Int32 and string properties. A Byte property here would be
               // skipped, unlike in TKZZ.
               if (((PropArray_TKMZ[k] as TField).oType) == TypeCode.Int16)
               {
                  TmpKMZ.SetProperty(TmpKMZ, (PropArray_TKMZ[k] as TField).sField, br.ReadInt16());
               }
               else if (((PropArray_TKMZ[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKMZ.SetProperty(TmpKMZ, (PropArray_TKMZ[k] as TField).sField, br.ReadInt32());
               }
               else if (((PropArray_TKMZ[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpKMZ.SetProperty(TmpKMZ, (PropArray_TKMZ[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.KMZ.Add(TmpKMZ);
         }

         // TKMV lesen
         TmpMask.KMV = new System.Collections.ObjectModel.Collection<TKMV>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKMV TmpKMV = new TKMV();
            for (k = 0; k <= PropArray_TKMV.Count - 1; k++)
            {
               // TKMV records are made of Int32 fields only, four bytes each.
               if (((PropArray_TKMV[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKMV.SetProperty(TmpKMV, (PropArray_TKMV[k] as TField).sField, br.ReadInt32());
               }
            }
            TmpMask.KMV.Add(TmpKMV);
         }

         // TKDF lesen
         TmpMask.KDF = new System.Collections.ObjectModel.Collection<TKDF>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKDF TmpKDF = new TKDF();
            for (k = 0; k <= PropArray_TKDF.Count - 1; k++)
            {
               // TKDF is the only table besides TKZZ and TKZI that reads Byte, Int16, Int32 and
               // also strings.
               if (((PropArray_TKDF[k] as TField).oType) == TypeCode.Byte)
               {
                  TmpKDF.SetProperty(TmpKDF, (PropArray_TKDF[k] as TField).sField, br.ReadByte());
               }
               else if (((PropArray_TKDF[k] as TField).oType) == TypeCode.Int16)
               {
                  TmpKDF.SetProperty(TmpKDF, (PropArray_TKDF[k] as TField).sField, br.ReadInt16());
               }
               else if (((PropArray_TKDF[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKDF.SetProperty(TmpKDF, (PropArray_TKDF[k] as TField).sField, br.ReadInt32());
               }
               else if (((PropArray_TKDF[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpKDF.SetProperty(TmpKDF, (PropArray_TKDF[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.KDF.Add(TmpKDF);
         }

         // TKZI lesen
         TmpMask.KZI = new System.Collections.ObjectModel.Collection<TKZI>();
         anz     = br.ReadInt32();
         // A logo record is kept only if at least one of its images decodes. A record whose images
         // are all absent or unreadable is dropped, together with its numeric fields.
         for (n = 1; n <= anz; n++)
         {
            // Logo lesen in Hilfsstruktur
            TKZI TmpKZI = new TKZI();
            bool lAdd = false;
            for (k = 0; k <= PropArray_TKZI.Count - 1; k++)
            {
               if (((PropArray_TKZI[k] as TField).oType) == TypeCode.Byte)
               {
                  TmpKZI.SetProperty(TmpKZI, (PropArray_TKZI[k] as TField).sField, br.ReadByte());
               }
               else if (((PropArray_TKZI[k] as TField).oType) == TypeCode.Int16)
               {
                  TmpKZI.SetProperty(TmpKZI, (PropArray_TKZI[k] as TField).sField, br.ReadInt16());
               }
               else if (((PropArray_TKZI[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKZI.SetProperty(TmpKZI, (PropArray_TKZI[k] as TField).sField, br.ReadInt32());
               }
               else if (((PropArray_TKZI[k] as TField).oType) == TypeCode.Object)
               {
                  // For images the Int32 prefix is the byte count, and that many bytes are read.
                  // -1 means no image follows.
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     arr = br.ReadBytes(ret);
                     // The stream is not disposed here, because an Image created from a stream
                     // needs that stream for as long as the image is used.
                     System.IO.MemoryStream ms = new System.IO.MemoryStream(arr);
                     // Bild aus dem Stream lesen
                     try
                     {
                        TmpKZI.SetProperty(TmpKZI, (PropArray_TKZI[k] as TField).sField, System.Drawing.Image.FromStream(ms));
                        // Decode failures are swallowed. The bytes have already been consumed, so
                        // reading stays in step with the file.
                        lAdd = true;
                     }
                     catch(Exception)
                     {
                     }
                  }
               }
            }
            if (lAdd)
            {
               TmpMask.KZI.Add(TmpKZI);
            }
         }

         // TGGR lesen
         TmpMask.GGR = new System.Collections.ObjectModel.Collection<TGGR>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TGGR TmpGGR = new TGGR();
            for (k = 0; k <= PropArray_TGGR.Count - 1; k++)
            {
               if (((PropArray_TGGR[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpGGR.SetProperty(TmpGGR, (PropArray_TGGR[k] as TField).sField, br.ReadInt32());
               }
               else if (((PropArray_TGGR[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpGGR.SetProperty(TmpGGR, (PropArray_TGGR[k] as TField).sField, br.ReadString()); 
                  }
               }
            }
            TmpMask.GGR.Add(TmpGGR);
         }

         // TKLI lesen
         TmpMask.KLI = new System.Collections.ObjectModel.Collection<TKLI>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKLI TmpKLI = new TKLI();
            for (k = 0; k <= PropArray_TKLI.Count - 1; k++)
            {
               if (((PropArray_TKLI[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKLI.SetProperty(TmpKLI, (PropArray_TKLI[k] as TField).sField, br.ReadInt32()); 
               }
               else if (((PropArray_TKLI[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpKLI.SetProperty(TmpKLI, (PropArray_TKLI[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.KLI.Add(TmpKLI);
         }

         // TKRE lesen
         TmpMask.KRE = new System.Collections.ObjectModel.Collection<TKRE>();
         anz     = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TKRE TmpKRE = new TKRE();
            for (k = 0; k <= PropArray_TKRE.Count - 1; k++)
            {
               if (((PropArray_TKRE[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpKRE.SetProperty(TmpKRE, (PropArray_TKRE[k] as TField).sField, br.ReadInt32()); 
               }
               else if (((PropArray_TKRE[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpKRE.SetProperty(TmpKRE, (PropArray_TKRE[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.KRE.Add(TmpKRE);
         }

         // TWFX lesen
         TmpMask.WFX = new System.Collections.ObjectModel.Collection<TWFX>();
         anz = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TWFX TmpWFX = new TWFX();
            for (k = 0; k <= PropArray_TWFX.Count - 1; k++)
            {
               // TWFX fields are Int16 or string. GetWFXValue later matches fxnr against a short.
               if (((PropArray_TWFX[k] as TField).oType) == TypeCode.Int16)
               {
                  TmpWFX.SetProperty(TmpWFX, (PropArray_TWFX[k] as TField).sField, br.ReadInt16()); 
               }
               else if (((PropArray_TWFX[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpWFX.SetProperty(TmpWFX, (PropArray_TWFX[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.WFX.Add(TmpWFX);
         }

         // TPPO lesen - muss später an die aktuelle Struktur gehängt werden
         System.Collections.ObjectModel.Collection<TPPO> TmpppoArr = new System.Collections.ObjectModel.Collection<TPPO>();
         // TPPO records go into a separate list rather than into the mask, because below they
         // replace the personality's PPO list instead of being appended.
         anz = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TPPO TmpPPO = new TPPO();
            for (k = 0; k <= PropArray_TPPO.Count - 1; k++)
            {
               if (((PropArray_TPPO[k] as TField).oType) == TypeCode.Int16)
               {
                  TmpPPO.SetProperty(TmpPPO, (PropArray_TPPO[k] as TField).sField, br.ReadInt16()); 
               }
               else if (((PropArray_TPPO[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpPPO.SetProperty(TmpPPO, (PropArray_TPPO[k] as TField).sField, br.ReadString()); 
                  }
               }
            }
            TmpppoArr.Add(TmpPPO);
         }

         // TMZZ lesen
         TmpMask.MZZ = new System.Collections.ObjectModel.Collection<TMZZ>();
         // TMZZ holds Byte, Int32 and string fields. GetMZZktvr matches on its zsnr and stzl.
         anz = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TMZZ TmpMZZ = new TMZZ();
            for (k = 0; k <= PropArray_TMZZ.Count - 1; k++)
            {
               if (((PropArray_TMZZ[k] as TField).oType) == TypeCode.Byte)
               {
                  TmpMZZ.SetProperty(TmpMZZ, (PropArray_TMZZ[k] as TField).sField, br.ReadByte()); 
               }
               else if (((PropArray_TMZZ[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpMZZ.SetProperty(TmpMZZ, (PropArray_TMZZ[k] as TField).sField, br.ReadInt32()); 
               }
               else if (((PropArray_TMZZ[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpMZZ.SetProperty(TmpMZZ, (PropArray_TMZZ[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.MZZ.Add(TmpMZZ);
         }

         // TGGG lesen
         TmpMask.GGG = new System.Collections.ObjectModel.Collection<TGGG>();
         // TGGG supplies the ggnr and ktvr used by GetGGGktvr.
         anz = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TGGG TmpGGG = new TGGG();
            for (k = 0; k <= PropArray_TGGG.Count - 1; k++)
            {
               if (((PropArray_TGGG[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpGGG.SetProperty(TmpGGG, (PropArray_TGGG[k] as TField).sField, br.ReadInt32()); 
               }
               else if (((PropArray_TGGG[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpGGG.SetProperty(TmpGGG, (PropArray_TGGG[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.GGG.Add(TmpGGG);
         }

         // TMTZ lesen
         TmpMask.MTZ = new System.Collections.ObjectModel.Collection<TMTZ>();
         // TMTZ holds Int32 fields only and links tgnr to sanr for GetSABZ.
         anz = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TMTZ TmpMTZ = new TMTZ();
            for (k = 0; k <= PropArray_TMTZ.Count - 1; k++)
            {
               if (((PropArray_TMTZ[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpMTZ.SetProperty(TmpMTZ, (PropArray_TMTZ[k] as TField).sField, br.ReadInt32()); 
               }
            }
            TmpMask.MTZ.Add(TmpMTZ);
         }

         // TPSZ lesen
         TmpMask.PSZ = new System.Collections.ObjectModel.Collection<TPSZ>();
         anz = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TPSZ TmpPSZ = new TPSZ();
            for (k = 0; k <= PropArray_TPSZ.Count - 1; k++)
            {
               if (((PropArray_TPSZ[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpPSZ.SetProperty(TmpPSZ, (PropArray_TPSZ[k] as TField).sField, br.ReadInt32()); 
               }
               else if (((PropArray_TPSZ[k] as TField).oType) == TypeCode.DateTime)
               {
                  // The stored Int64 is decoded with DateTime.FromBinary, which restores the ticks
                  // and the DateTimeKind packed into it. GetMaskPSZ compares these vndt and bsdt
                  // values.
                  TmpPSZ.SetProperty(TmpPSZ, (PropArray_TPSZ[k] as TField).sField, DateTime.FromBinary(br.ReadInt64()));
               }
            }
            TmpMask.PSZ.Add(TmpPSZ);
         }

         // TPSA lesen
         TmpMask.PSA = new System.Collections.ObjectModel.Collection<TPSA>();
         anz = br.ReadInt32();
         for (n = 1; n <= anz; n++)
         {
            TPSA TmpPSA = new TPSA();
            for (k = 0; k <= PropArray_TPSA.Count - 1; k++)
            {
               if (((PropArray_TPSA[k] as TField).oType) == TypeCode.Int32)
               {
                  TmpPSA.SetProperty(TmpPSA, (PropArray_TPSA[k] as TField).sField, br.ReadInt32()); 
               }
               else if (((PropArray_TPSA[k] as TField).oType) == TypeCode.String)
               {
                  ret = br.ReadInt32();
                  if (ret != -1)
                  {
                     TmpPSA.SetProperty(TmpPSA, (PropArray_TPSA[k] as TField).sField, br.ReadString());
                  }
               }
            }
            TmpMask.PSA.Add(TmpPSA);
         }

         // und an aktuelle Struktur hängen
         TmpMask.KLI2 = new System.Collections.ObjectModel.Collection<TKLI2>();
         // The mask, the PPO list and the coded arrays are attached to every FVSPers entry whose
         // nPID equals this ID.
         for (m = 0; m <= FVSPers.Count - 1; m++)
         {
            if (FVSPers[m].nPID == nPersID)
            {
               // PPO übernehmen
               FVSPers[m].PPO = TmpppoArr;
               // PoNr/GrNr-Array pro PersItem zurücksetzen
               FVSPers[m].aPoNr = new ushort[0];
               // Cleared first, so a version 1 file or a failed check below leaves both arrays
               // empty instead of keeping data from an earlier load.
               FVSPers[m].aGrNr = new int[0];
               if (ver >= 2)
               {
                  // Any exception while reading the version 2 and 3 tail, such as the file ending
                  // early, empties both arrays and skips the rest of the tail. The tables already
                  // read are kept.
                  try
                  {
                     // Länge des codierten Datenblocks holen
                     int el = br.ReadInt32();
                     // Codierten Datenblock einlesen
                     arr = new byte[el];
                     // el comes from the file and the block is read one byte at a time.
                     for (int i2=0; i2 <= el-1; i2++)
                     {
                        arr[i2] = br.ReadByte();
                     }
                     // Decodieren
                     byte[] mbArr = null;
                     // The call fills mbArr, and its return value replaces el. The code below
                     // treats that value as the decoded length and needs at least 4 bytes.
                     el = Torvozo.OEM4.__Global.ZennenixDecode(arr, ref mbArr);
                     // dekodiert >= 2 Bytes/PoNr + 2 Bytes/GrNr * (Anzahl Pools + 1 + Anzahl Kassen/Leser + 1)
                     if (el >= 4)
                     {
                        // Anzahl PoNr aus 1. Wort holen
                        ushort PoCnt = BitConverter.ToUInt16(mbArr, 0);
                        // PoNr[i] holen
                        FVSPers[m].aPoNr = new ushort[PoCnt];
                        // Layout as the offsets read it: a UInt16 pool count at 0, the pool
                        // numbers as UInt16 from offset 2, a UInt16 group count at PoCnt*2 + 2,
                        // the groups as Int32 from PoCnt*2 + 4, then the digest. With PoCnt 1 and
                        // GrCnt 2, the pool sits at 2, the count at 4, the groups at 6 and 10, and
                        // the digest at 14.
                        for (int i2=1;i2<=PoCnt;i2++)
                        {
                           FVSPers[m].aPoNr[i2-1] = BitConverter.ToUInt16(mbArr, i2*2);
                        }
                        // Anzahl GrNr aus 2. Wort holen
                        ushort GrCnt = BitConverter.ToUInt16(mbArr, PoCnt*2 + 2);
                        // GrNr[i] holen
                        FVSPers[m].aGrNr = new int[GrCnt];
                        for (int i2=1;i2<=GrCnt;i2++)
                        {
                           FVSPers[m].aGrNr[i2-1] = BitConverter.ToInt32(mbArr, PoCnt*2 + i2*4);
                        }
                        // MD5 prüfen
                        System.Security.Cryptography.MD5CryptoServiceProvider mcsp = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        // The hashed buffer is the version as two little-endian bytes followed by
                        // the PoCnt*2 + GrCnt*4 + 4 data bytes. In the example that makes 2 + 14 =
                        // 16 bytes.
                        byte[] md5Arr = new byte[PoCnt*2 + GrCnt*4 + 4 + 2];
                        // Versionsnummer
                        md5Arr[0] = (byte) (ver & 255);
                        md5Arr[1] = (byte) ((ver >> 8) & 255);
                        // Daten
                        for (int i2=0; i2<=PoCnt*2 + GrCnt*4 + 4 - 1; i2++)
                        {
                           md5Arr[i2+2] = mbArr[i2];
                        }
                        byte[] md5 = mcsp.ComputeHash(md5Arr);
                        bool lMD5ok = true;
                        // All 16 digest bytes must equal the bytes that follow the data in mbArr.
                        // A single mismatch empties both arrays again.
                        for (int i2=0;i2<=md5.Length - 1;i2++)
                        {
                           if (md5[i2] != mbArr[PoCnt*2 + GrCnt*4 + 4 + i2])
                           {
                              lMD5ok = false;
                              break;
                           }
                        }
                        if (!lMD5ok)
                        {
                           // Reset der aGrNr
                           FVSPers[m].aPoNr = new ushort[0];
                           FVSPers[m].aGrNr = new int[0];
                        }
                     }
                     // The TKLI2 table comes after the coded block. It is read for version 3 and
                     // higher whatever the digest check found, and also when fewer than 4 bytes
                     // were decoded.
                     if (ver >= 3)
                     {
                        // TKLI2 lesen
                        anz = br.ReadInt32();
                        for (int i2=1; i2 <= anz; i2++)
                        {
                           TKLI2 TmpKLI2 = new TKLI2();
                           for (k = 0; k <= PropArray_TKLI2.Count - 1; k++)
                           {
                              // TKLI2 handles Int32, Int16 and Byte properties. Its string
                              // properties would be skipped without reading.
                              if (((PropArray_TKLI2[k] as TField).oType) == TypeCode.Int32)
                              {
                                 TmpKLI2.SetProperty(TmpKLI2, (PropArray_TKLI2[k] as TField).sField, br.ReadInt32()); 
                              }
                              else if (((PropArray_TKLI2[k] as TField).oType) == TypeCode.Int16)
                              {
                                 TmpKLI2.SetProperty(TmpKLI2, (PropArray_TKLI2[k] as TField).sField, br.ReadInt16()); 
                              }
                              else if (((PropArray_TKLI2[k] as TField).oType) == TypeCode.Byte)
                              {
                                 TmpKLI2.SetProperty(TmpKLI2, (PropArray_TKLI2[k] as TField).sField, br.ReadByte()); 
                              }
                           }
                           // Goes into this mask's KLI2 list, which GetKLI2Value and the WETY,
                           // PNKT, FLPK, GUST and VARW getters search.
                           TmpMask.KLI2.Add(TmpKLI2);
                        }
                     }
                  }
                  catch (Exception)
                  {
                     FVSPers[m].aPoNr = new ushort[0];
                     FVSPers[m].aGrNr = new int[0];
                  }
               }
               // und am Schluss die Masken anhängen
               FVSPers[m].Mask.Add(TmpMask);
            }
         }

         // File schließen
         br.Close();
         fs.Close();
         fs.Dispose();
         fs = null;

         // 0 is returned on success even when the coded block failed its check. An empty aPoNr or
         // aGrNr is the only sign of that.
         return 0;
      }


      /// <summary>
      /// Entlädt eine Personality.
      /// </summary>
      /// <param name="nPersID">Personality ID, die entladen werden soll.</param>
      public void FreePersonality(int nPersID)
      {
         int n;        // Loop Count
         int n2;       // Pool[n2]
         int n3;       // Pool[n2].Kassa[n3]
         int nFind;

         // Without a loaded library nothing is released and FVSPers stays as it is.
         if (!FVirtSkiOK)
         {
            return;
         }

         // nach dem nPersID zugehörigen FVSPers-Eintrag suchen
         nFind = -1;
         // Only the first entry with this nPID is not special: every matching entry has its
         // devices deleted and its personality freed, and nFind ends up on the last one.
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            if (FVSPers[n].nPID == nPersID)
            {
               nFind = n;
               // Personality Devices löschen
               for (n2 = 0; n2 <= FVSPers[n].Pool.Count - 1; n2++)
               {
                  for (n3 = 0; n3 <= FVSPers[n].Pool[n2].Kassa.Count - 1; n3++)
                  {
                     // Only devices that GetDeviceHandle actually created, with devid not -1, are
                     // deleted. devid is then set back to -1.
                     if (FVSPers[n].Pool[n2].Kassa[n3].devid != -1)
                     {
                        VS_DeleteDevice(FVSPers[n].Pool[n2].Kassa[n3].devid);
                        FVSPers[n].Pool[n2].Kassa[n3].devid = -1;
                     }
                  }

                  for (n3 = 0; n3 <= FVSPers[n].Pool[n2].Leser.Count - 1; n3++)
                  {
                     if (FVSPers[n].Pool[n2].Leser[n3].devid != -1)
                     {
                        VS_DeleteDevice(FVSPers[n].Pool[n2].Leser[n3].devid);
                        FVSPers[n].Pool[n2].Leser[n3].devid = -1;
                     }
                  }

                  for (n3 = 0; n3 <= FVSPers[n].Pool[n2].MIZ.Count - 1; n3++)
                  {
                     if (FVSPers[n].Pool[n2].MIZ[n3].devid != -1)
                     {
                        VS_DeleteDevice(FVSPers[n].Pool[n2].MIZ[n3].devid);
                        FVSPers[n].Pool[n2].MIZ[n3].devid = -1;
                     }
                  }
               }
               // Personality freigeben
               VS_FreePersonality(FVSPers[n].nPID);
            }
         }
         // Personality-Eintrag entfernen
         if (nFind != -1)
         {
            // Removed after the scan, so the loop indices stay valid while searching. An unknown
            // ID removes nothing.
            FVSPers.Remove(FVSPers[nFind]);
         }
      }


      /// <summary>
      /// Entlädt alle Personalitys.
      /// </summary>
      public void FreeAllPersonalitys()
      {
         int n2;       // Pool[n2].Kassa[n3]
         // Returns at once without a loaded library, so it must run before CloseDLLs to release
         // anything.
         if (!FVirtSkiOK)
         {
            return;
         }

         // Personality Devices löschen
         while(FVSPers.Count > 0)
         {
            // Always works on entry 0 and removes it after freeing, so the outer loop ends once
            // the collection is empty.
            for (n2 = 0; n2 <= FVSPers[0].Pool.Count - 1; n2++)
            {
               for (int n3 = 0; n3 <= FVSPers[0].Pool[n2].Kassa.Count - 1; n3++)
               {
                  if (FVSPers[0].Pool[n2].Kassa[n3].devid != -1)
                  {
                     VS_DeleteDevice(FVSPers[0].Pool[n2].Kassa[n3].devid);
                     FVSPers[0].Pool[n2].Kassa[n3].devid = -1;
                  }
               }

               for (int n3 = 0; n3 <= FVSPers[0].Pool[n2].Leser.Count - 1; n3++)
               {
                  if (FVSPers[0].Pool[n2].Leser[n3].devid != -1)
                  {
                     VS_DeleteDevice(FVSPers[0].Pool[n2].Leser[n3].devid);
                     FVSPers[0].Pool[n2].Leser[n3].devid = -1;
                  }
               }

               for (int n3 = 0; n3 <= FVSPers[0].Pool[n2].MIZ.Count - 1; n3++)
               {
                  if (FVSPers[0].Pool[n2].MIZ[n3].devid != -1)
                  {
                     VS_DeleteDevice(FVSPers[0].Pool[n2].MIZ[n3].devid);
                     FVSPers[0].Pool[n2].MIZ[n3].devid = -1;
                  }
               }
            }
            // Personality freigeben
            VS_FreePersonality(FVSPers[0].nPID);
            FVSPers.Remove(FVSPers[0]);
         }
      }


      /// <summary>
      /// Liefert die PONR zu einer GRNR.
      /// </summary>
      /// <param name="grnr">GRNR.</param>
      /// <returns>PONR</returns>
      public int GetPONR(int grnr)
      {
         TVSPool TmpPool;
         int Res;

         // zuerst die Pool Struktur suchen
         TmpPool = GetVSPool(grnr);
         //
         if (TmpPool != null)
         {
            Res = TmpPool.ponr;
         }
         else
         {
            // -1 when no Kassa, Leser or MIZ device of any loaded personality has this grnr.
            Res = -1;
         }
         return Res;
      }


      /// <summary>
      /// Liefert zur GRNR die Poolbezeichnung.
      /// </summary>
      /// <param name="grnr">GRNR.</param>
      /// <returns>POOLBezeichnung</returns>
      public string GetPOBZ(int grnr)
      {
         TVSPool TmpPool;
         string s;

         // zuerst die Pool Struktur suchen
         TmpPool = GetVSPool(grnr);
         //
         if (TmpPool != null)
         {
            s = TmpPool.pobz;
         }
         else
         {
            // An unknown grnr gives an empty string instead of null.
            s = "";
         }
         return s;
      }


      /// <summary>
      /// Liefert zur GRNR die GSNR.
      /// </summary>
      /// <param name="grnr">GRNR.</param>
      /// <returns>GSNR</returns>
      public int GetGSNR(int grnr)
      {
         TVSPool TmpPool;
         int Res;

         // zuerst die Pool Struktur suchen
         TmpPool = GetVSPool(grnr);
         //
         if (TmpPool != null)
         {
            Res = TmpPool.gsnr; 
         }
         else
         {
            Res = -1;
         }
         return Res;
      }


      /// <summary>
      /// Liefert zur GRNR die GRBZ.
      /// </summary>
      /// <param name="grnr">GRNR.</param>
      /// <returns>GRBZ</returns>
      public string GetGRBZ(int grnr)
      {
         TVSGGR TmpGGR;
         string s;

         // zuerst die GGR Struktur suchen
         TmpGGR = GetVSGGR(grnr);
         //
         if (TmpGGR != null)
         {
            // GetVSGGR searches Kassa, Leser and MIZ in that order for each pool and returns the
            // first device entry with this grnr.
            s = TmpGGR.grbz; 
         }
         else
         {
            s = "";
         }
         return s;
      }


      /// <summary>
      /// Liefert zur GRNR die GGBZ.
      /// </summary>
      /// <param name="grnr">GRNR.</param>
      /// <returns>GGBZ</returns>
      public string GetGGBZ(int grnr)
      {
         int handle, handle2, handle3; // loop indizes
         string s;
         s = "";
         // Same Kassa, Leser and MIZ order as GetVSGGR, returning the group name read through the
         // temporary device at load time. An unknown grnr yields an empty string.
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Kassa.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Kassa[handle3].grnr == grnr)
                  {
                     s = FVSPers[handle].Pool[handle2].Kassa[handle3].grpbz;
                     return s;
                  }
               }
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Leser.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Leser[handle3].grnr == grnr)
                  {
                     s = FVSPers[handle].Pool[handle2].Leser[handle3].grpbz;
                     return s;
                  }
               }
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].MIZ.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].MIZ[handle3].grnr == grnr)
                  {
                     s = FVSPers[handle].Pool[handle2].MIZ[handle3].grpbz;
                     return s;
                  }
               }
            }
         }
         return s;
      }


      /// <summary>
      /// Liefert zur GRNR die GGNR.
      /// </summary>
      /// <param name="grnr">GRNR.</param>
      /// <returns>GGNR</returns>
      public int GetGGNR(int grnr)
      {
         int handle, handle2, handle3; // loop indizes
         int Res;
         // Returns 0, not -1, when no device has this grnr, so a missing device looks the same as
         // a group ID of 0.
         Res = 0;
         //
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Kassa.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Kassa[handle3].grnr == grnr)
                  {
                     Res = FVSPers[handle].Pool[handle2].Kassa[handle3].grpnr;
                     return Res;
                  }
               }
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Leser.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Leser[handle3].grnr == grnr)
                  {
                     Res = FVSPers[handle].Pool[handle2].Leser[handle3].grpnr;
                     return Res;
                  }
               }
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].MIZ.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].MIZ[handle3].grnr == grnr)
                  {
                     Res = FVSPers[handle].Pool[handle2].MIZ[handle3].grpnr;
                     return Res;
                  }
               }
            }
         }
         return Res;
      }


      /// <summary>
      /// Liefert zur GRNR die KANR.
      /// </summary>
      /// <param name="grnr">GRNR.</param>
      /// <returns>KANR</returns>
      public int GetKANR(int grnr)
      {
         int handle, handle2, handle3; // loop indizes
         int Res;
         // Only Kassa devices are searched, so a Leser or MIZ grnr also returns 0.
         Res = 0;
         //
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Kassa.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Kassa[handle3].grnr == grnr)
                  {
                     Res = FVSPers[handle].Pool[handle2].Kassa[handle3].kanr;
                     return Res;
                  }
               }
            }
         }
         return Res;
      }


      /// <summary>
      /// Liefert zur KTNR die APID.
      /// </summary>
      /// <param name="ktnr">KTNR.</param>
      /// <returns>APID</returns>
      public int GetAPID(int ktnr)
      {
         int handle, handle2, handle3; // loop indizes
         int Res;
         // Res also works as the found flag. The outer loops stop only on a non-zero apid, so a
         // KLI whose apid is 0 does not end the search and later pools are still scanned.
         Res = 0;
         //
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].KLI.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].KLI[handle3].ktnr == ktnr)
                  {
                     Res = FVSPers[handle].Pool[handle2].KLI[handle3].apid;
                     break;
                  }
               }
               if (Res != 0)
               {
                  break;
               }
            }
            if (Res != 0)
            {
               break;
            }
         }
         // A ktnr that is unknown and one whose apid is 0 both end up as 1.
         if (Res == 0)
         {
            Res = 1;	// default application
         }
         return Res;
      }


      /// <summary>
      /// Liefert zur KTNR die WETY.
      /// </summary>
      /// <param name="ktnr">KTNR.</param>
      /// <returns>WETY</returns>
      public int GetWETY(int ktnr)
      {
         string s;

         // zuerst die KLI2 Struktur suchen
         s = GetKLI2Value("wety", ktnr);
         try
         {
            // GetKLI2Value returns an empty string when no TKLI2 entry or value exists, and
            // Convert.ToInt32 throws on that. The catch turns both cases, and any non-numeric
            // text, into 0.
            return Convert.ToInt32(s);
         }
         catch (Exception)
         {
            return 0;   // default
         }
      }


      /// <summary>
      /// Liefert zur KTNR die PNKT.
      /// </summary>
      /// <param name="ktnr">KTNR.</param>
      /// <returns>PNKT</returns>
      public int GetPNKT(int ktnr)
      {
         string s;

         // zuerst die KLI2 Struktur suchen
         s = GetKLI2Value("pnkt", ktnr);
         try
         {
            // Same KLI2 lookup and fallback to 0 as GetWETY, for the pnkt property.
            return Convert.ToInt32(s);
         }
         catch (Exception)
         {
            return 0;   // default
         }
      }


      /// <summary>
      /// Liefert zur KTNR die FLPK.
      /// </summary>
      /// <param name="ktnr">KTNR.</param>
      /// <returns>FLPK</returns>
      public int GetFLPK(int ktnr)
      {
         string s;

         // zuerst die KLI2 Struktur suchen
         s = GetKLI2Value("flpk", ktnr);
         try
         {
            // Same KLI2 lookup and fallback to 0 as GetWETY, for the flpk property.
            return Convert.ToInt32(s);
         }
         catch (Exception)
         {
            return 0;   // default
         }
      }


      /// <summary>
      /// Liefert zur KTNR die GUST.
      /// </summary>
      /// <param name="ktnr">KTNR.</param>
      /// <returns>GUST</returns>
      public int GetGUST(int ktnr)
      {
         string s;

         // zuerst die KLI2 Struktur suchen
         s = GetKLI2Value("gust", ktnr);
         try
         {
            // Same KLI2 lookup and fallback to 0 as GetWETY, for the gust property.
            return Convert.ToInt32(s);
         }
         catch (Exception)
         {
            return 0;   // default
         }
      }


      /// <summary>
      /// Liefert zur KTNR die VARW.
      /// </summary>
      /// <param name="ktnr">KTNR.</param>
      /// <returns>VARW</returns>
      public int GetVARW(int ktnr)
      {
         string s;

         // zuerst die KLI2 Struktur suchen
         s = GetKLI2Value("varw", ktnr);
         try
         {
            // Same KLI2 lookup and fallback to 0 as GetWETY, for the varw property.
            return Convert.ToInt32(s);
         }
         catch (Exception)
         {
            return 0;   // default
         }
      }


      /// <summary>
      /// Liefert zur KTNR / KPNR die SABZ.
      /// </summary>
      /// <param name="ktnr">KTNR.</param>
      /// <param name="kpnr">KPNR.</param>
      /// <returns>SABZ</returns>
      public string GetSABZ(int ktnr, int kpnr)
      {
         string s = "";
         try
         {
            TKGU KGU_Mask;
            // zuerst die KGU Struktur suchen
            KGU_Mask = GetMaskKGU(ktnr, kpnr);
            if (KGU_Mask != null)
            {
               // The chain runs KGU by ktnr and kpnr to tgnr, then MTZ by tgnr to sanr, then PSA
               // by sanr to sabz. A null at any step stops with an empty string.
               object o = KGU_Mask.GetProperty(KGU_Mask, "tgnr");
               if (o != null)
               {
                  // The casts expect tgnr and sanr back as boxed int. Any other type throws, and
                  // the outer catch turns that into an empty result.
                  TMTZ TmpMTZ = GetMaskMTZ((int) o);
                  if (TmpMTZ != null)
                  {
                     o = TmpMTZ.GetProperty(TmpMTZ, "sanr");
                     if (o != null)
                     {
                        TPSA TmpPSA = GetMaskPSA((int) o);
                        if (TmpPSA != null)
                        {
                           o = TmpPSA.GetProperty(TmpPSA, "sabz");
                           if (o != null)
                           {
                              s = (string) o;
                           }
                        }
                     }
                  }
               }
            }
         }
         catch (Exception)
         {
         }
         return s;
      }


      /// <summary>
      /// Liefert Anzahl Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <returns>Anzahl Pools</returns>
      public int GetPoolCount(int nPersIdx)
      {
         // nPersIdx is a position in FVSPers, not a personality ID. Positions shift down when
         // FreePersonality removes an earlier entry.
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count))
         {
            return FVSPers[nPersIdx].Pool.Count;
         }
         // -1 for an index outside 0 to Count-1.
         return -1;
      }
      

      /// <summary>
      /// Liefert PONR eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <returns>PONR</returns>
      public int GetPoolNr(int nPersIdx, int nPoolIdx)
      {
         // Both indexes are range-checked before use, so bad input gives -1 instead of an
         // exception. The getters below follow the same rule.
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].ponr;
         }
         return -1;
      }
      

      /// <summary>
      /// Liefert die Bezeichnung eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <returns>POBZ</returns>
      public string GetPoolName(int nPersIdx, int nPoolIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].pobz;
         }
         return "";
      }
      

      /// <summary>
      /// Liefert Anzahl KLIs eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <returns>Anzahl KLIs</returns>
      public int GetKLICount(int nPersIdx, int nPoolIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KLI.Count;
         }
         return -1;
      }
      

      /// <summary>
      /// Liefert Anzahl KREs eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <returns>Anzahl KREs</returns>
      public int GetKRECount(int nPersIdx, int nPoolIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KRE.Count;
         }
         return -1;
      }
      

      /// <summary>
      /// Liefert langer KLI-Index eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>langer KLI-Index</returns>
      public int GetKLILongNr(int nPersIdx, int nPoolIdx, int nIdx)
      {
         // All three indexes are checked in order, so an invalid entry index can never reach the
         // KLI list.
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KLI.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KLI[nIdx].ktnr;
         }
         return -1;
      }


      /// <summary>
      /// Liefert kurzer KLI-Index eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>kurzer KLI-Index</returns>
      public int GetKLIShortNr(int nPersIdx, int nPoolIdx, int nIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KLI.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KLI[nIdx].likn;
         }
         return -1;
      }


      /// <summary>
      /// Liefert langen KLI-Namen eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>langer KLI-Name</returns>
      public string GetKLILongName(int nPersIdx, int nPoolIdx, int nIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KLI.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KLI[nIdx].ktbz;
         }
         return "";
      }
      

      /// <summary>
      /// Liefert kurzen KLI-Namen eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>kurzen KLI-Name</returns>
      public string GetKLIShortName(int nPersIdx, int nPoolIdx, int nIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KLI.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KLI[nIdx].lile;
         }
         return "";
      }
      

      /// <summary>
      /// Liefert langen KRE-Index eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>langer KRE-Index</returns>
      public int GetKRELongNr(int nPersIdx, int nPoolIdx, int nIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KRE.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KRE[nIdx].kpnr;
         }
         return -1;
      }


      /// <summary>
      /// Liefert kurzen KRE-Index eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>kurzer KRE-Index</returns>
      public int GetKREShortNr(int nPersIdx, int nPoolIdx, int nIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KRE.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KRE[nIdx].rekn;
         }
         return -1;
      }


      /// <summary>
      /// Liefert langen KRE-Namen eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>langer KRE-Namen</returns>
      public string GetKRELongName(int nPersIdx, int nPoolIdx, int nIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KRE.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KRE[nIdx].kpbz;
         }
         return "";
      }
      

      /// <summary>
      /// Liefert kurzen KRE-Namen eines Pools.
      /// </summary>
      /// <param name="nPersIdx">nPersIdx.</param>
      /// <param name="nPoolIdx">nPoolIdx.</param>
      /// <param name="nIdx">nIdx.</param>
      /// <returns>kurzer KRE-Namen</returns>
      public string GetKREShortName(int nPersIdx, int nPoolIdx, int nIdx)
      {
         if ((nPersIdx >= 0 && nPersIdx < FVSPers.Count) && (nPoolIdx >= 0 && nPoolIdx < FVSPers[nPersIdx].Pool.Count) && (nIdx >= 0 && nIdx < FVSPers[nPersIdx].Pool[nPoolIdx].KRE.Count))
         {
            return FVSPers[nPersIdx].Pool[nPoolIdx].KRE[nIdx].rele;
         }
         return "";
      }


      /// <summary>
      /// Liefert TGGR-Struktur für eine Maske.
      /// </summary>
      /// <param name="grnr">grnr.</param>
      /// <returns>TGGR.</returns>
      public TGGR GetMaskGGR(int grnr)
      {
         int n, n2, n3;
         bool lFind;
         TGGR ret = null;

         lFind = false;
         // Searches every mask of every personality in load order and returns the first GGR with
         // this grnr, or null. The other GetMask methods search the same way.
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].GGR.Count - 1; n3++)
               {
                  if (grnr == FVSPers[n].Mask[n2].GGR[n3].grnr)
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].GGR[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert TKGU-Struktur für eine Maske.
      /// </summary>
      /// <param name="ktnr">ktnr.</param>
      /// <param name="kpnr">kpnr.</param>
      /// <returns>TKGU.</returns>
      public TKGU GetMaskKGU(int ktnr, int kpnr)
      {
         int n, n2, n3;
         bool lFind;
         TKGU ret = null;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KGU.Count - 1; n3++)
               {
                  // Both ktnr and kpnr must match the same KGU record.
                  if ((ktnr == FVSPers[n].Mask[n2].KGU[n3].ktnr) && (kpnr == FVSPers[n].Mask[n2].KGU[n3].kpnr))
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].KGU[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert TKLI-Struktur für eine Maske.
      /// </summary>
      /// <param name="ktnr">ktnr.</param>
      /// <returns>TKLI.</returns>
      public TKLI GetMaskKLI(int ktnr)
      {
         int n, n2, n3;
         bool lFind;
         TKLI ret = null;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KLI.Count - 1; n3++)
               {
                  if (ktnr == FVSPers[n].Mask[n2].KLI[n3].ktnr)
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].KLI[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert TKLI2-Struktur für eine Maske.
      /// </summary>
      /// <param name="ktnr">ktnr.</param>
      /// <returns>TKLI2.</returns>
      public TKLI2 GetMaskKLI2(int ktnr)
      {
         int n, n2, n3;
         bool lFind;
         TKLI2 ret = null;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KLI2.Count - 1; n3++)
               {
                  if (ktnr == FVSPers[n].Mask[n2].KLI2[n3].ktnr)
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].KLI2[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }

      /// <summary>
      /// Liefert TKRE-Struktur für eine Maske.
      /// </summary>
      /// <param name="kpnr">kpnr.</param>
      /// <returns>TKRE.</returns>
      public TKRE GetMaskKRE(int kpnr)
      {
         int n, n2, n3;
         bool lFind;
         TKRE ret = null;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KRE.Count - 1; n3++)
               {
                  if (kpnr == FVSPers[n].Mask[n2].KRE[n3].kpnr)
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].KRE[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert TMTZ-Struktur für eine Maske.
      /// </summary>
      /// <param name="tgnr">tgnr.</param>
      /// <returns>TMTZ.</returns>
      public TMTZ GetMaskMTZ(int tgnr)
      {
         int n, n2, n3;
         bool lFind;
         TMTZ ret = null;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].MTZ.Count - 1; n3++)
               {
                  if (tgnr == FVSPers[n].Mask[n2].MTZ[n3].tgnr)
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].MTZ[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert TPSZ-Struktur für eine Maske.
      /// </summary>
      /// <param name="sanr">sanr.</param>
      /// <param name="dtDate">dtDate.</param>
      /// <returns>TPSZ.</returns>
      public TPSZ GetMaskPSZ(int sanr, DateTime dtDate)
      {
         int n, n2, n3;
         bool lFind;
         TPSZ ret = null;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].PSZ.Count - 1; n3++)
               {
                  // The date must fall inside vndt to bsdt, bounds included. When periods overlap,
                  // the first one in load order wins.
                  if ((sanr == FVSPers[n].Mask[n2].PSZ[n3].sanr) && (dtDate >= FVSPers[n].Mask[n2].PSZ[n3].vndt) && (dtDate <= FVSPers[n].Mask[n2].PSZ[n3].bsdt))
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].PSZ[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert TPSA-Struktur für eine Maske.
      /// </summary>
      /// <param name="sanr">sanr.</param>
      /// <returns>TPSA.</returns>
      public TPSA GetMaskPSA(int sanr)
      {
         int n, n2, n3;
         bool lFind;
         TPSA ret = null;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].PSA.Count - 1; n3++)
               {
                  if (sanr == FVSPers[n].Mask[n2].PSA[n3].sanr)
                  {
                     lFind = true;
                     ret = FVSPers[n].Mask[n2].PSA[n3];
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten GGR-Feldinhaltes.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nGrNr">nGrNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetGGRValue(string sField, int nGrNr)
      {
         TGGR TmpGGR;
         object o;
         string ret;

         TmpGGR = GetMaskGGR(nGrNr);
         if (TmpGGR != null)
         {
            try
            {
               // GetProperty gets the caller's field name. A null result, an exception or a
               // missing GGR all give an empty string, so a missing field cannot be told apart
               // from an empty one.
               o = TmpGGR.GetProperty(TmpGGR, sField);
               if (o != null)
               {
                  ret = o.ToString();
               }
               else
               {
                  ret = "";
               }
            }
            catch (Exception)
            {
               ret = "";
            }
         }
         else
         {
            ret = "";
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten KGU-Feldinhaltes.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nKtNr">nKtNr.</param>
      /// <param name="nKpNr">nKpNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetKGUValue(string sField, int nKtNr, int nKpNr)
      {
         TKGU TmpKGU;
         object o;
         string ret;

         TmpKGU = GetMaskKGU(nKtNr, nKpNr);
         if (TmpKGU != null)
         {
            try
            {
               // Same empty-string fallback as GetGGRValue, after a lookup on both ktnr and kpnr.
               o = TmpKGU.GetProperty(TmpKGU, sField);
               if (o != null)
               {
                  ret = o.ToString();
               }
               else
               {
                  ret = "";
               }
            }
            catch (Exception)
            {
               ret = "";
            }
         }
         else
         {
            ret = "";
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten KLI-Feldinhaltes.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nKtNr">nKtNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetKLIValue(string sField, int nKtNr)
      {
         TKLI TmpKLI;
         object o;
         string ret;

         TmpKLI = GetMaskKLI(nKtNr);
         if (TmpKLI != null)
         {
            try
            {
               o = TmpKLI.GetProperty(TmpKLI, sField);
               if (o != null)
               {
                  ret = o.ToString();
               }
               else
               {
                  ret = "";
               }
            }
            catch (Exception)
            {
               ret = "";
            }
         }
         else
         {
            ret = "";
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten KLI-Feldinhaltes als Int32.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nKtNr">nKtNr.</param>
      /// <returns>FeldInhalt.</returns>
      public int GetKLIValueInt32(string sField, int nKtNr)
      {
         string s;
         s = GetKLIValue(sField, nKtNr);
         try
         {
            // Empty or non-numeric text from GetKLIValue makes Convert.ToInt32 throw, and 0 is
            // returned instead.
            return Convert.ToInt32(s);
         }
         catch (Exception)
         {
            return 0;
         }
      }


      /// <summary>
      /// Liefert den Wert des angeforderten KLI2-Feldinhaltes.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nKtNr">nKtNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetKLI2Value(string sField, int nKtNr)
      {
         TKLI2 TmpKLI2;
         object o;
         string ret;

         TmpKLI2 = GetMaskKLI2(nKtNr);
         if (TmpKLI2 != null)
         {
            try
            {
               o = TmpKLI2.GetProperty(TmpKLI2, sField);
               if (o != null)
               {
                  ret = o.ToString();
               }
               else
               {
                  ret = "";
               }
            }
            catch (Exception)
            {
               ret = "";
            }
         }
         else
         {
            ret = "";
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten KLI2-Feldinhaltes als Int32.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nKtNr">nKtNr.</param>
      /// <returns>FeldInhalt.</returns>
      public int GetKLI2ValueInt32(string sField, int nKtNr)
      {
         string s;
         s = GetKLI2Value(sField, nKtNr);
         try
         {
            // Same conversion with fallback to 0 as GetKLIValueInt32, based on the TKLI2 record.
            return Convert.ToInt32(s);
         }
         catch (Exception)
         {
            return 0;
         }
      }


      /// <summary>
      /// Liefert den Wert des angeforderten KRE-Feldinhaltes.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nKpNr">nKpNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetKREValue(string sField, int nKpNr)
      {
         TKRE TmpKRE;
         object o;
         string ret;

         TmpKRE = GetMaskKRE(nKpNr);
         if (TmpKRE != null)
         {
            try
            {
               o = TmpKRE.GetProperty(TmpKRE, sField);
               if (o != null)
               {
                  ret = o.ToString();
               }
               else
               {
                  ret = "";
               }
            }
            catch (Exception)
            {
               ret = "";
            }
         }
         else
         {
            ret = "";
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten WFX-Feldinhaltes.
      /// </summary>
      /// <param name="nFxNr">nFxNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetWFXValue(short nFxNr)
      {
         int TmpPers, TmpMask, TmpWFX; // loop indizes
         string ret;
         ret = "";
         //
         for (TmpPers = 0; TmpPers <= FVSPers.Count - 1; TmpPers++)
         {
            for (TmpMask = 0; TmpMask <= FVSPers[TmpPers].Mask.Count - 1; TmpMask++)
            {
               for (TmpWFX = 0; TmpWFX <= FVSPers[TmpPers].Mask[TmpMask].WFX.Count - 1; TmpWFX++)
               {
                  // The first WFX with this number in any mask wins. An unknown number returns an
                  // empty string.
                  if (FVSPers[TmpPers].Mask[TmpMask].WFX[TmpWFX].fxnr == nFxNr)
                  {
                     ret = FVSPers[TmpPers].Mask[TmpMask].WFX[TmpWFX].fxte;
                     return ret;
                  }
               }
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten PPO-Feldinhaltes.
      /// </summary>
      /// <param name="sField">sField.</param>
      /// <param name="nPoNr">nPoNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetPPOValue(string sField, int nPoNr)
      {
         int n, n2;
         string s = "";

         // Loop durch die Personalitys
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            // gibt's Pools dran
            if (FVSPers[n].PPO != null)
            {
               // PPO is null for a personality without a mask file, so such personalities are
               // skipped.
               for (n2 = 0; n2 <= FVSPers[n].PPO.Count - 1; n2++)
               {
                  // Unlike the other lookups this loop does not stop at a match. A later pool with
                  // the same ponr, in any personality, overwrites s.
                  if (FVSPers[n].PPO[n2].ponr == nPoNr)
                  {
                     try
                     {
                        object o = FVSPers[n].PPO[n2].GetProperty(FVSPers[n].PPO[n2], sField);
                        if (o != null)
                        {
                           s = o.ToString();
                        }
                     }
                     catch (Exception)
                     {
                     }
                  }
               }
            }
         }
         return s;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten MZZ-Feldinhaltes.
      /// </summary>
      /// <param name="nZsNr">nZsNr.</param>
      /// <param name="nStZl">nStZl.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetMZZktvr(int nZsNr, byte nStZl)
      {
         int TmpPers, TmpMask, Res; // loop indizes
         string ret;
         ret = "";
         for (TmpPers = 0; TmpPers <= FVSPers.Count - 1; TmpPers++)
         {
            for (TmpMask = 0; TmpMask <= FVSPers[TmpPers].Mask.Count - 1; TmpMask++)
            {
               for (Res = 0; Res <= FVSPers[TmpPers].Mask[TmpMask].MZZ.Count - 1; Res++)
               {
                  // Both zsnr and stzl must match. The first such row across all masks wins.
                  if ((FVSPers[TmpPers].Mask[TmpMask].MZZ[Res].zsnr == nZsNr) && (FVSPers[TmpPers].Mask[TmpMask].MZZ[Res].stzl == nStZl))
                  {
                     ret = FVSPers[TmpPers].Mask[TmpMask].MZZ[Res].ktvr;
                     return ret;
                  }
               }
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert den Wert des angeforderten GGG-Feldinhaltes.
      /// </summary>
      /// <param name="nGgNr">nGgNr.</param>
      /// <returns>FeldInhalt.</returns>
      public string GetGGGktvr(int nGgNr)
      {
         int TmpPers, TmpMask, Res; // loop indizes
         string ret;
         ret = "";
         for (TmpPers = 0; TmpPers <= FVSPers.Count - 1; TmpPers++)
         {
            for (TmpMask = 0; TmpMask <= FVSPers[TmpPers].Mask.Count - 1; TmpMask++)
            {
               for (Res = 0; Res <= FVSPers[TmpPers].Mask[TmpMask].GGG.Count - 1; Res++)
               {
                  if (FVSPers[TmpPers].Mask[TmpMask].GGG[Res].ggnr == nGgNr)
                  {
                     ret = FVSPers[TmpPers].Mask[TmpMask].GGG[Res].ktvr;
                     return ret;
                  }
               }
            }
         }
         return ret;
      }


      /// <summary>
      /// Liefert Handle des Device.
      /// </summary>
      /// <param name="grnr">grnr.</param>
      /// <returns>Handle.</returns>
      public int GetDeviceHandle(int grnr)
      {
         int handle, handle2, handle3, TmpDi;

         // -1 without a loaded library.
         if (!FVirtSkiOK)
         {
            TmpDi = -1;
            return TmpDi;
         }
         TmpDi = -1;
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Kassa.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Kassa[handle3].grnr == grnr)
                  {
                     // On first use the device is created with the owning personality's nPID and
                     // its handle is cached in devid. Later calls reuse that handle.
                     if (FVSPers[handle].Pool[handle2].Kassa[handle3].devid == -1)
                     {
                        FVSPers[handle].Pool[handle2].Kassa[handle3].devid = VS_CreateDevice(FVSPers[handle].nPID, FVSPers[handle].Pool[handle2].Kassa[handle3].grnr);
                        // On a negative result the DLL's error code itself is returned and devid
                        // goes back to -1, so the next call tries to create the device again.
                        if (FVSPers[handle].Pool[handle2].Kassa[handle3].devid < 0)
                        {
                           TmpDi = FVSPers[handle].Pool[handle2].Kassa[handle3].devid;
                           FVSPers[handle].Pool[handle2].Kassa[handle3].devid = -1;
                           return TmpDi;
                        }
                     }
                     // Point correction is switched off on every lookup, which also undoes an
                     // earlier SetPointCorrection on this device.
                     if (VS_SetPointCorrection != null)
                     {
                        VS_SetPointCorrection(FVSPers[handle].Pool[handle2].Kassa[handle3].devid, 0);
                     }
                     TmpDi = FVSPers[handle].Pool[handle2].Kassa[handle3].devid;
                     return TmpDi;
                  }
               }
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Leser.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Leser[handle3].grnr == grnr)
                  {
                     if (FVSPers[handle].Pool[handle2].Leser[handle3].devid == -1)
                     {
                        FVSPers[handle].Pool[handle2].Leser[handle3].devid = VS_CreateDevice(FVSPers[handle].nPID, FVSPers[handle].Pool[handle2].Leser[handle3].grnr);
                        if (FVSPers[handle].Pool[handle2].Leser[handle3].devid < 0)
                        {
                           TmpDi = FVSPers[handle].Pool[handle2].Leser[handle3].devid;
                           FVSPers[handle].Pool[handle2].Leser[handle3].devid = -1;
                           return TmpDi;
                        }
                     }
                     if (VS_SetPointCorrection != null)
                     {
                        VS_SetPointCorrection(FVSPers[handle].Pool[handle2].Leser[handle3].devid, 0);
                     }
                     TmpDi = FVSPers[handle].Pool[handle2].Leser[handle3].devid;
                     return TmpDi;
                  }
               }
            }
         }
         // Only the Kassa and Leser lists are searched, so a MIZ grnr or an unknown one returns
         // -1.
         return TmpDi;
      }


      /// <summary>
      /// Liefert die GRPNR zu grnr.
      /// </summary>
      /// <param name="grnr">grnr.</param>
      /// <returns>GRPNR.</returns>
      public int GetDeviceNumber(int grnr)
      {
         int handle, handle2, handle3, TmpDi; // local loop indizes

         // Needs both a loaded library and the optional VS_GetDeviceNumber export, or -1 is
         // returned.
         if (!FVirtSkiOK || VS_GetDeviceNumber == null)
         {
            TmpDi = -1;
            return TmpDi;
         }
         TmpDi = -1;
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Kassa.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Kassa[handle3].grnr == grnr)
                  {
                     if (FVSPers[handle].Pool[handle2].Kassa[handle3].devid == -1)
                     {
                        // Creates the device on demand just like GetDeviceHandle, but leaves point
                        // correction as it is.
                        FVSPers[handle].Pool[handle2].Kassa[handle3].devid = VS_CreateDevice(FVSPers[handle].nPID, FVSPers[handle].Pool[handle2].Kassa[handle3].grnr);
                        if (FVSPers[handle].Pool[handle2].Kassa[handle3].devid < 0)
                        {
                           TmpDi = FVSPers[handle].Pool[handle2].Kassa[handle3].devid;
                           FVSPers[handle].Pool[handle2].Kassa[handle3].devid = -1;
                           return TmpDi;
                        }
                     }
                     if (VS_GetDeviceNumber != null)
                     {
                        TmpDi = VS_GetDeviceNumber(FVSPers[handle].Pool[handle2].Kassa[handle3].devid);
                     }
                     else
                     {
                        TmpDi = -1;
                     }
                     return TmpDi;
                  }
               }
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Leser.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Leser[handle3].grnr == grnr)
                  {
                     if (FVSPers[handle].Pool[handle2].Leser[handle3].devid == -1)
                     {
                        FVSPers[handle].Pool[handle2].Leser[handle3].devid = VS_CreateDevice(FVSPers[handle].nPID, FVSPers[handle].Pool[handle2].Leser[handle3].grnr);
                        if (FVSPers[handle].Pool[handle2].Leser[handle3].devid < 0)
                        {
                           TmpDi = FVSPers[handle].Pool[handle2].Leser[handle3].devid;
                           FVSPers[handle].Pool[handle2].Leser[handle3].devid = -1;
                           return TmpDi;
                        }
                     }
                     if (VS_GetDeviceNumber != null)
                     {
                        TmpDi = VS_GetDeviceNumber(FVSPers[handle].Pool[handle2].Leser[handle3].devid);
                     }
                     else
                     {
                        TmpDi = -1;
                     }
                     return TmpDi;
                  }
               }
            }
         }
         return TmpDi;
      }


      /// <summary>
      /// Setzt die CardInfo-Struktur zurück.
      /// </summary>
      public void ClearCardInfoStru()
      {
         // Clear whole and default it
         FCardInfo.ktbz    = "";
         FCardInfo.lile    = "";
         FCardInfo.kpbz    = "";
         FCardInfo.rele    = "";
         FCardInfo.disp1   = "";
         FCardInfo.disp2   = "";
         // The arrays are replaced with empty ones instead of null, so readers can take Length
         // without a check.
         FCardInfo.image   = new byte[0];
         FCardInfo.barcode = "";
         FCardInfo.Sounds  = new TReaderSounds[0];
         FCardInfo.repu    = 0;
         FCardInfo.anpu    = 0;
         FCardInfo.rest    = 0;
         FCardInfo.ktnr    = 0;
         FCardInfo.likn    = 0;
         FCardInfo.wety    = 0;
         FCardInfo.ztty    = 0;
         FCardInfo.ztwe    = 0;
         FCardInfo.kpnr    = 0;
         FCardInfo.rekn    = 0;
         FCardInfo.light   = 0;
         FCardInfo.turnstile = 0;
         FCardInfo.fixb    = 0;
         FCardInfo.varb    = 0;
         FCardInfo.kanr    = 0;
         FCardInfo.lfnr    = 0;
         FCardInfo.depot   = 0;
         FCardInfo.NumOfSounds = 0;
         FCardInfo.stid    = 0;
         FCardInfo.dvy     = 0;
         FCardInfo.dvm     = 0;
         FCardInfo.dvd     = 0;
         FCardInfo.dvh     = 0;
         FCardInfo.dvn     = 0;
         FCardInfo.zone    = 0;
         FCardInfo.wety2   = 0;
         FCardInfo.ztty2   = 0;
         FCardInfo.usec    = 0;
         FCardInfo.vipb    = 0;
         FCardInfo.staffel = 0;
         FCardInfo.prody   = 0;
         FCardInfo.prodm   = 0;
         FCardInfo.prodd   = 0;
         FCardInfo.prodh   = 0;
         FCardInfo.prodn   = 0;

         // Begin and expiry fall back to the same date that the begin-date code in
         // CheckTicketAtPOA and ReadCard uses when no valid date exists.
         FCardInfo.dBeginn = new DateTime(1970, 1, 1);
         FCardInfo.dAblauf = new DateTime(1970, 1, 1);
         FCardInfo.bclfnr  = 0;
         FCardInfo.gsnr    = 0;
         FCardInfo.chid    = 0;
      }


      /// <summary>
      /// Reads the expiry date from device di and fills to var vsCardInfo.dAblauf
      /// </summary>
      /// <param name="di"></param>
      public void GetExpiryDate(int di)
      {
         TVSString RetStr = new TVSString();
         // Reset first, so the default stays whenever the export is missing or reports no date.
         FCardInfo.dAblauf = new DateTime(1970, 1, 1);
         if (VS_GetExpiry != null)
         {
            try
            {
               VS_GetExpiry(di, ref RetStr);
               // Only an eight-character string other than all zeros is parsed. Characters 0 to 1
               // are the day, 2 to 3 the month and 4 to 7 the year, and the time is set to the
               // last second of that day.
               if ((RetStr.Data.Length == 8) && (RetStr.Data != "00000000"))
               {
                  // Non-digit text or an impossible date throws from Convert or from the DateTime
                  // constructor. The empty finally block catches nothing, so such an exception
                  // reaches the calling command.
                  ushort day   = Convert.ToByte(RetStr.Data.Substring(0,2));
                  ushort month = Convert.ToByte(RetStr.Data.Substring(2,2));
                  ushort year  = Convert.ToUInt16(RetStr.Data.Substring(4,4));
                  FCardInfo.dAblauf = new DateTime(year, month, day, 23, 59, 59, 0);
               }
            }
            finally
            {
            }
         }
      }


      /// <summary>
      /// Erzeugt ein VirtSki Ticket
      /// </summary>
      /// <param name="grnr">grnr</param>
      /// <param name="ktnr">ktnr</param>
      /// <param name="kpnr">kpnr</param>
      /// <param name="ebsrnr">ebsrnr (einmaliges Benutzungsrecht)</param>
      /// <param name="chid">chip id</param>
      /// <param name="srnr">chip seriennummer</param>
      /// <param name="nT">Erster Benutzungstag</param>
      /// <param name="nMon">Erster Benutzungsmonat</param>
      /// <param name="nY">Erstes Benutzungsjahr</param>
      /// <param name="nH">Erste Benutzungsstunde</param>
      /// <param name="nMin">Erste Benutzungsminute</param>
      /// <returns>VirtSki Result (OK >= 0)</returns>
      public int CreateTicket(int grnr, int ktnr, int kpnr, int ebsrnr, int chid, string srnr, ushort nT, ushort nMon, ushort nY, ushort nH, ushort nMin)
      {
         int di, i1, i2, Res;
         UInt64 Val64;
         TVSLayer Layer = new TVSLayer();
         TVSString RetStr = new TVSString();

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            return -1;
         }

         // nach einem Kommando hier als Ergebnis-Variabeln die FCardInfo-Struktur zurücksetzen
         ClearCardInfoStru();

         // Device-Handle holen
         di = GetDeviceHandle(grnr);
         // GetDeviceHandle may return the DLL's own negative code, but every failure is reported
         // here as -1.
         if (di < 0)
         {
            return -1;
         }

         // Check ebsrnr
         if (ebsrnr > 262143)
         {
            // ebsrnr must fit in 18 bits: 262143 is accepted and 262144 returns -54. The device
            // has already been created at that point.
            return -54;
         }

         // Set debit points
         if (VS_SetDebitValue != null && VS_SetCreditValue != null)
         {
            // The caller sets FPunkteTyp and FDebitPoints through dtPointsType and nDebitPoints.
            // dtDeleteDebit forces -1, dtPersonality passes the stored value as a debit, and any
            // other type passes it as a credit.
            if (FPunkteTyp == TPointsType.dtDeleteDebit)
            {
               // Delete debit points
               FDebitPoints = -1;
               VS_SetDebitValue(di, FDebitPoints);
            }
            else if (FPunkteTyp == TPointsType.dtPersonality)
            {
               // Taken from the personality
               VS_SetDebitValue(di, FDebitPoints);
            }
            else
            {
               // Credit for newly created Ticket
               VS_SetCreditValue(di, FDebitPoints);
            }
         }
         
         // Create! ticket
         Res = VS_CreateLayerImage(di, chid, ktnr, kpnr, ebsrnr, nT, nMon, nY, nH, nMin);
         // A negative result is returned as it is, before any result is copied into FCardInfo.
         if (Res < 0)
         {
            // bei Fehler abbrechen
            return Res;
         }

         // reset debit points
         if (VS_SetDebitValue != null)
         {
            // After a successful creation the points go back to -1 with dtPersonality, and the
            // device gets that value too. The next command therefore starts from this default
            // unless the caller sets new values.
            FDebitPoints   = -1;
            FPunkteTyp     = TPointsType.dtPersonality;
            VS_SetDebitValue(di, FDebitPoints);
         }

         // Set serial number
         try
         {
            // srnr is a decimal 64-bit number split into its high and low 32-bit halves. For
            // example, 4294967297 gives i1 = 1 and i2 = 1. Text that does not parse, or a value
            // too large for UInt64, sets both halves to 0.
            Val64 = Convert.ToUInt64(srnr);
            i1 = (int) ((Val64 >> 32) & 0xFFFFFFFF);
            i2 = (int) (Val64 & 0xFFFFFFFF);
         }
         catch (Exception)
         {
            i1 = 0;
            i2 = 0;
         }
         Res = VS_SetSerialNumber(di, i1, i2);
         if (Res < 0)
         {
            return Res;
         }

         // Read Layer
         Res = VS_GetLayerImage(di, ref Layer, 64);
         // Res from VS_GetLayerImage is used as the image length, with at most 64 bytes requested.
         // It is also what the method returns, because nothing later overwrites Res.
         FVSImage = new byte[Res];
         for (i2 = 0; i2 <= Res - 1; i2++)
         {
            FVSImage[i2] = Layer.Data[i2];
         }
         GetExpiryDate(di);
         // Begin
         if (nT == 0)
         {
            // nT 0 marks a depot ticket: begin is the current time and depot is 1. Otherwise begin
            // comes from the day, month, year, hour and minute parameters, and an invalid
            // combination throws from the DateTime constructor.
            FCardInfo.dBeginn = DateTime.Now;
            FCardInfo.depot   = 1;  // depot ticket
         }
         else
         {
            FCardInfo.dBeginn = new DateTime(nY, nMon, nT, nH, nMin, 0);
            FCardInfo.depot   = 0;  // switch depot ticket off
         }
         FCardInfo.image      = FVSImage;
         FCardInfo.repu       = VS_GetCurREPU(di);
         FCardInfo.anpu       = VS_GetCurANPU(di);
         FCardInfo.rest       = VS_GetCurREST(di);
         FCardInfo.ktnr       = VS_GetCurKTNR(di);
         FCardInfo.likn       = VS_GetCurLIKN(di);
         FCardInfo.wety       = VS_GetCurWETY(di);
         FCardInfo.ztty       = VS_GetCurZTTY(di);
         FCardInfo.ztwe       = VS_GetCurZTWE(di);
         VS_GetCurKTBZ(di, ref RetStr);
         FCardInfo.ktbz       = RetStr.Data;
         VS_GetCurLILE(di, ref RetStr);
         FCardInfo.lile       = RetStr.Data;
         FCardInfo.kpnr       = VS_GetCurKPNR(di);
         FCardInfo.rekn       = VS_GetCurREKN(di);
         VS_GetCurKPBZ(di, ref RetStr);
         FCardInfo.kpbz       = RetStr.Data;
         VS_GetCurRELE(di, ref RetStr);
         FCardInfo.rele       = RetStr.Data;
         FCardInfo.fixb       = VS_GetNumOfFixeBits(di);
         FCardInfo.varb       = VS_GetNumOfVarBits(di);
         FCardInfo.lfnr       = VS_GetCurESNR(di);
         if (VS_GetCurUSEC != null)
         {
            FCardInfo.usec    = VS_GetCurUSEC(di);
            FCardInfo.vipb    = VS_GetCurVIPB(di);
         }
         else
         {
            FCardInfo.vipb    = 0;
         }

         // Ticket info items 1 to 10 fill stid, kanr, the dv date and time parts, zone, wety2 and
         // ztty2. Item 11 feeds usec only when the dedicated export is missing.
         FCardInfo.stid = VS_GetTicketInfo(di, 1);
         FCardInfo.kanr = VS_GetTicketInfo(di, 2);
         FCardInfo.dvy  = VS_GetTicketInfo(di, 3);
         FCardInfo.dvm  = VS_GetTicketInfo(di, 4);
         FCardInfo.dvd  = VS_GetTicketInfo(di, 5);
         FCardInfo.dvh  = VS_GetTicketInfo(di, 6);
         FCardInfo.dvn  = VS_GetTicketInfo(di, 7);
         FCardInfo.zone = VS_GetTicketInfo(di, 8);
         FCardInfo.wety2= VS_GetTicketInfo(di, 9);
         FCardInfo.ztty2= VS_GetTicketInfo(di, 10);
         if (VS_GetCurUSEC == null)
         {
            FCardInfo.usec = VS_GetTicketInfo(di, 11);
         }

         // Items 13 to 18 fill staffel and the prod date and time parts while the barcode serial
         // export is bound. Otherwise all six are -1.
         if (VS_GetBarcodeSerialnumber != null)
         {
            FCardInfo.staffel = VS_GetTicketInfo(di, 13);
            FCardInfo.prody   = VS_GetTicketInfo(di, 14);
            FCardInfo.prodm   = VS_GetTicketInfo(di, 15);
            FCardInfo.prodd   = VS_GetTicketInfo(di, 16);
            FCardInfo.prodh   = VS_GetTicketInfo(di, 17);
            FCardInfo.prodn   = VS_GetTicketInfo(di, 18);
         }
         else
         {
            FCardInfo.staffel = -1;
            FCardInfo.prody   = -1;
            FCardInfo.prodm   = -1;
            FCardInfo.prodd   = -1;
            FCardInfo.prodh   = -1;
            FCardInfo.prodn   = -1;
         }
         // Barcode information
         VS_GetCurrentBarcodeString(di, ref RetStr);
         FCardInfo.barcode    = RetStr.Data;
         // VS_GetBarcodeSerialnumber gets RetStr, which at this point holds the barcode string
         // just read.
         FCardInfo.bclfnr     = VS_GetBarcodeSerialnumber(ref RetStr);

         // For depot tickets the 19 characters after the first are parsed as a number, masked to
         // their low 58 bits, and written back as 5 followed by 19 zero-padded digits. For
         // example, 0000000000000000042 stays 42. bclfnr keeps only its low 23 bits, and the
         // barcode needs at least 20 characters or Substring throws.
         if (nT == 0)
         {
            // set seq nr for depot tickets
            Val64 = Convert.ToUInt64(FCardInfo.barcode.Substring(1, 19));
            Val64 = Val64 & 0x03FFFFFFFFFFFFFF;
            FCardInfo.barcode = "5" + Val64.ToString("D19");
            FCardInfo.bclfnr  = FCardInfo.bclfnr & 0x7fffff;
         }

         // gsnr is looked up from the pool of this grnr, whereas CheckTicketAtPOA and ReadCard
         // take the coid passed in.
         FCardInfo.gsnr       = GetGSNR(grnr);
         FCardInfo.chid       = chid;

         return Res;
      }


      /// <summary>
      /// Verifiziert ein VirtSki Ticket am Pool/Gerät
      /// </summary>
      /// <param name="apid">apid</param>
      /// <param name="coid">coid</param>
      /// <param name="ponr">ponr</param>
      /// <param name="grnr">grnr</param>
      /// <param name="chid">chip id</param>
      /// <param name="srnr">chip seriennummer</param>
      /// <param name="sImage">Image in hex</param>
      /// <param name="adat">Zeitraum in dem der Check ausgeführt werden soll.</param>
      /// <returns>VirtSki Result (OK >= 0)</returns>
      public int CheckTicketAtPOA(int apid, int coid, int ponr, int grnr, int chid, string srnr, string sImage, DateTime adat)
      {
         int di, i1, i2, i, n, Res;
         TVSLayer Layer = new TVSLayer();
         TVSString RetStr = new TVSString();

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            return -1;
         }

         // nach einem Kommando hier als Ergebnis-Variabeln die FCardInfo-Struktur zurücksetzen
         ClearCardInfoStru();

         // Device-Handle holen
         di = GetDeviceHandle(grnr);
         // Negative handles from GetDeviceHandle are reported as -1, as in CreateTicket.
         if (di < 0)
         {
            return -1;
         }

         try
         {
            // Same decimal split of srnr into high and low halves as in CreateTicket, with 0 and 0
            // for text that does not parse.
            UInt64 Val64 = Convert.ToUInt64(srnr);
            i1 = (int) ((Val64 >> 32) & 0xFFFFFFFF);
            i2 = (int) (Val64 & 0xFFFFFFFF);
         }
         catch (Exception)
         {
            i1 = 0;
            i2 = 0;
         }

         // Image darf den Layer (64 Bytes) nicht überschreiten
         if (sImage.Length / 2 > 64)
         {
            // An image longer than 128 hex characters is refused before anything reaches the
            // device. A trailing odd character is ignored, since every length here is halved.
            return -501; // Es ist ein Fehler aufgetreten.(N/A)
         }

         if (VS_SetHourCheck != null)
         {
            VS_SetHourCheck(di, FHourCheck);
         }
         // Set debit points
         if (VS_SetDebitValue != null && VS_SetCreditValue != null)
         {
            // Same debit or credit choice as in CreateTicket. The amount is used again after
            // processing for the ANPU copy.
            if (FPunkteTyp == TPointsType.dtDeleteDebit)
            {
               // Delete debit points
               FDebitPoints = -1;
               VS_SetDebitValue(di, FDebitPoints);
            }
            else if (FPunkteTyp == TPointsType.dtPersonality)
            {
               // Taken from the personality
               VS_SetDebitValue(di, FDebitPoints);
            }
            else
            {
               // Credit for newly created Ticket
               VS_SetCreditValue(di, FDebitPoints);
            }
         }

         // Kompletten Layer aufnehmen
         Layer.Data = new byte[64];
         // The 64-byte layer starts zeroed and the hex image fills its front. For example, 0A1B
         // sets bytes 0 and 1 to 10 and 27 and leaves 62 zeros. A non-hex pair makes
         // Convert.ToByte throw out of the method.
         for (n = 0; n <= sImage.Length / 2 - 1; n++)
         {
            Layer.Data[n] = Convert.ToByte(sImage.Substring(n*2, 2), 16);
         }

         // Process Layer
         Res = VS_ProcessLayer(di, apid, coid, chid, i1, i2, ref Layer, sImage.Length / 2);

         // wenn Sicherheitsabfrage, dann PointsCorr einschalten und nochmals ausfuehren
         if (Res == -533 && VS_SetPointCorrection != null)
         {
            // On -533 the layer is processed once more with point correction set to -1, and then
            // it is set back to 0 whatever the second result was.
            VS_SetPointCorrection(di, -1);
            Res = VS_ProcessLayer(di, apid, coid, chid, i1, i2, ref Layer, sImage.Length / 2);
            VS_SetPointCorrection(di, 0);
         }

         i = 0;
         // While the result is negative but neither -6 nor -533, the layer is retried up to three
         // times, one zero byte longer each time, as long as it stays below 64 bytes. Example: a
         // 60-byte image is tried at 60, 61, 62 and 63 bytes.
         while (Res < 0 && Res != -6 && Res != -533 && i < 3 && sImage.Length / 2 < 64)
         {
            // wenn ungültig, dann an den Layer Padding-Bytes anhängen und nochmals ausführen
            i++;
            // The padding goes into the hex string itself, so every later retry and the image
            // copied out below use the padded length.
            sImage = sImage + "00";
            Layer.Data = new byte[64];
            for (n = 0; n <= sImage.Length / 2 - 1; n++)
            {
               Layer.Data[n] = Convert.ToByte(sImage.Substring(n*2, 2), 16);
            }
            Res = VS_ProcessLayer(di, apid, coid, chid, i1, i2, ref Layer, sImage.Length / 2);

            // wenn Sicherheitsabfrage, dann PointsCorr einschalten und nochmals ausfuehren
            if (Res == -533 && VS_SetPointCorrection != null)
            {
               VS_SetPointCorrection(di, -1);
               Res = VS_ProcessLayer(di, apid, coid, chid, i1, i2, ref Layer, sImage.Length / 2);
               VS_SetPointCorrection(di, 0);
            }
         }

         // FVSImage takes the layer bytes as they stand after processing, so padding bytes added
         // by the retries are part of the returned image.
         FVSImage = new byte[sImage.Length / 2];
         for (n = 0; n <= sImage.Length / 2 - 1; n++)
         {
            FVSImage[n] = Layer.Data[n];
         }

         FCardInfo.image      = FVSImage;


         GetExpiryDate(di);
         VS_GetDisplay1(di, ref RetStr);
         FCardInfo.disp1 = RetStr.Data;
         VS_GetDisplay2(di, ref RetStr);
         FCardInfo.disp2 = RetStr.Data;
         FCardInfo.light = VS_GetLight(di);
         FCardInfo.turnstile = VS_GetTurnstileStatus(di);

         FCardInfo.repu = VS_GetCurREPU(di);
         FCardInfo.anpu = VS_GetCurANPU(di);
         FCardInfo.rest = VS_GetCurREST(di);
         FCardInfo.ktnr = VS_GetCurKTNR(di);
         FCardInfo.likn = VS_GetCurLIKN(di);
         FCardInfo.wety = VS_GetCurWETY(di);
         FCardInfo.ztty = VS_GetCurZTTY(di);
         FCardInfo.ztwe = VS_GetCurZTWE(di);
         VS_GetCurKTBZ(di, ref RetStr);
         FCardInfo.ktbz = RetStr.Data;
         VS_GetCurLILE(di, ref RetStr);
         FCardInfo.lile = RetStr.Data;
         FCardInfo.kpnr = VS_GetCurKPNR(di);
         FCardInfo.rekn = VS_GetCurREKN(di);
         VS_GetCurKPBZ(di, ref RetStr);
         FCardInfo.kpbz = RetStr.Data;
         VS_GetCurRELE(di, ref RetStr);
         FCardInfo.rele = RetStr.Data;
         FCardInfo.fixb = VS_GetNumOfFixeBits(di);
         FCardInfo.varb = VS_GetNumOfVarBits(di);
         FCardInfo.lfnr = VS_GetCurESNR(di);
         if (VS_GetCurUSEC != null)
         {
            FCardInfo.usec    = VS_GetCurUSEC(di);
            FCardInfo.vipb    = VS_GetCurVIPB(di);
         }
         else
         {
            FCardInfo.vipb    = 0;
         }

         // Each sound's frequency and duration are read by index from 0 to NumOfSounds-1. A count
         // of 0 leaves an empty array.
         FCardInfo.NumOfSounds = VS_GetNumOfSounds(di);
         FCardInfo.Sounds = new TReaderSounds[FCardInfo.NumOfSounds];
         for (i2 = 0; i2 <= FCardInfo.NumOfSounds - 1; i2++)
         {
            FCardInfo.Sounds[i2].Frequenz = VS_GetSoundFrequency(di, i2);
            FCardInfo.Sounds[i2].Dauer    = VS_GetSoundDuration(di, i2);
         }

         FCardInfo.stid    = VS_GetTicketInfo(di, 1);
         FCardInfo.kanr    = VS_GetTicketInfo(di, 2);
         FCardInfo.dvy     = VS_GetTicketInfo(di, 3);
         FCardInfo.dvm     = VS_GetTicketInfo(di, 4);
         FCardInfo.dvd     = VS_GetTicketInfo(di, 5);
         FCardInfo.dvh     = VS_GetTicketInfo(di, 6);
         FCardInfo.dvn     = VS_GetTicketInfo(di, 7);
         FCardInfo.zone    = VS_GetTicketInfo(di, 8);
         FCardInfo.wety2   = VS_GetTicketInfo(di, 9);
         FCardInfo.ztty2   = VS_GetTicketInfo(di, 10);
         if (VS_GetCurUSEC == null)
         {
            FCardInfo.usec = VS_GetTicketInfo(di, 11);
         }

         if (VS_GetBarcodeSerialnumber != null)
         {
            FCardInfo.staffel = VS_GetTicketInfo(di, 13);
            FCardInfo.prody   = VS_GetTicketInfo(di, 14);
            FCardInfo.prodm   = VS_GetTicketInfo(di, 15);
            FCardInfo.prodd   = VS_GetTicketInfo(di, 16);
            FCardInfo.prodh   = VS_GetTicketInfo(di, 17);
            FCardInfo.prodn   = VS_GetTicketInfo(di, 18);
         }
         else
         {
            FCardInfo.staffel = -1;
            FCardInfo.prody   = -1;
            FCardInfo.prodm   = -1;
            FCardInfo.prodd   = -1;
            FCardInfo.prodh   = -1;
            FCardInfo.prodn   = -1;
         }

         // gsnr comes from the caller's coid here and is not looked up from the pool.
         FCardInfo.gsnr    = coid;
         FCardInfo.chid    = chid;

         // Create Begin date
         try
         {
            // With a day and month above 0 and a year of 1970 or later, begin starts at midnight
            // of that day. prodh hours and prodn minutes are then added, so prodh 7 and prodn 30
            // give 07:30. Otherwise begin starts from the fallback date, and an impossible day or
            // month throws into the catch, which sets the fallback too.
            if (FCardInfo.prodd > 0 && FCardInfo.prodm > 0 && FCardInfo.prody >= 1970)
            {
               FCardInfo.dBeginn = new DateTime(FCardInfo.prody, FCardInfo.prodm, FCardInfo.prodd);
            }
            else
            {
               FCardInfo.dBeginn = new DateTime(1970, 1, 1);
            }
            if (FCardInfo.prodh > 0)
            {
               FCardInfo.dBeginn = FCardInfo.dBeginn.AddHours(FCardInfo.prodh);
            }
            if (FCardInfo.prodn > 0)
            {
               FCardInfo.dBeginn = FCardInfo.dBeginn.AddMinutes(FCardInfo.prodn);
            }
         }
         catch (Exception)
         {
            FCardInfo.dBeginn = new DateTime(1970, 1, 1);
         }

         // aktuelle EEL-Zeile holen und Byte-Reihenfolge drehen
         FResult = VS_GetCurEELRow(di, ref FEEL, (ushort)50);
         // The DLL's return value for the EEL row goes to FResult for vsResult. Each multi-byte
         // field of FEEL then has its bytes reversed in place: two-byte fields through DreheWord,
         // four-byte fields through DreheCardinal, and the signed anpu through DreheInteger.
         DreheWord(ref FEEL.flag);
         DreheWord(ref FEEL.updr);
         DreheWord(ref FEEL.updt);
         DreheWord(ref FEEL.ponr);
         DreheWord(ref FEEL.ktka);
         DreheCardinal(ref FEEL.lfnr);
         DreheCardinal(ref FEEL.date);
         DreheWord(ref FEEL.kmpo);
         DreheCardinal(ref FEEL.ktnr);
         DreheCardinal(ref FEEL.kpnr);
         DreheInteger(ref FEEL.anpu);
         DreheCardinal(ref FEEL.repu);
         DreheWord(ref FEEL.zsnr);
         DreheCardinal(ref FEEL.kcnrh);
         DreheCardinal(ref FEEL.kcnrl);
         DreheWord(ref FEEL.rest);

         // when DC and newly created ticket then copy debit points to ANPU
         if (VS_SetDebitValue != null && VS_SetCreditValue != null && FPunkteTyp == TPointsType.dtCredit && FDebitPoints != 0)
         {
            // With the credit type active and a non-zero amount, a zero anpu is filled with the
            // negated amount in both FCardInfo and FEEL, so 5 points give -5. This must run before
            // the reset below overwrites FDebitPoints.
            if (FCardInfo.anpu == 0)
            {
               FCardInfo.anpu = - FDebitPoints;
            }
            if (FEEL.anpu == 0)
            {
               // Written after the byte swap, so this value is in the same order as the swapped
               // fields.
               FEEL.anpu = - FDebitPoints;
            }
         }

         // Reset debit points
         if (VS_SetDebitValue != null)
         {
            // Same reset as in CreateTicket, but here it runs for every result, success or
            // failure.
            FDebitPoints   = -1;
            FPunkteTyp     = TPointsType.dtPersonality;
            VS_SetDebitValue(di, FDebitPoints);
         }

         return Res;
      }


      /// <summary>
      /// Passage am POA
      /// </summary>
      /// <param name="ponr">POBNR</param>
      /// <param name="grnr">GRNR</param>
      /// <returns>VirtSki Result (OK >= 0)</returns>
      public int PassagePOA(int ponr, int grnr)
      {
         int di, Res;
         TVSString RetStr = new TVSString();

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            return -1;
         }

         // nach einem Kommando hier als Ergebnis-Variabeln die FCardInfo-Struktur zurücksetzen
         ClearCardInfoStru();

         // Device-Handle holen
         di = GetDeviceHandle(grnr);
         if (di < 0)
         {
            return -1;
         }

         // Returns the passage signal's result. Display texts, light and turnstile are read
         // afterwards whatever that result was.
         Res = VS_SignalPassage(di);
         VS_GetDisplay1(di, ref RetStr);
         FCardInfo.disp1 = RetStr.Data;
         VS_GetDisplay2(di, ref RetStr);
         FCardInfo.disp2 = RetStr.Data;
         FCardInfo.light = VS_GetLight(di);
         FCardInfo.turnstile = VS_GetTurnstileStatus(di);

         return Res;
      }


      /// <summary>
      /// Reset nach Passage am POA
      /// </summary>
      /// <param name="ponr">POBNR</param>
      /// <param name="grnr">GRNR</param>
      /// <returns>VirtSki Result (OK >= 0)</returns>
      public int ResetPOA(int ponr, int grnr)
      {
         int di, Res;
         TVSString RetStr = new TVSString();

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            return -1;
         }

         // nach einem Kommando hier als Ergebnis-Variabeln die FCardInfo-Struktur zurücksetzen
         ClearCardInfoStru();

         // Device-Handle holen
         di = GetDeviceHandle(grnr);
         if (di < 0)
         {
            return -1;
         }

         // Same pattern as PassagePOA, with VS_ResetState in place of the passage signal.
         Res = VS_ResetState(di);
         VS_GetDisplay1(di, ref RetStr);
         FCardInfo.disp1 = RetStr.Data;
         VS_GetDisplay2(di, ref RetStr);
         FCardInfo.disp2 = RetStr.Data;
         FCardInfo.light = VS_GetLight(di);
         FCardInfo.turnstile = VS_GetTurnstileStatus(di);

         return Res;
      }


      /// <summary>
      /// Abfrage des Status am POA (nur Display/Licht/Drehkreuz)
      /// </summary>
      /// <param name="ponr">POBNR</param>
      /// <param name="grnr">GRNR</param>
      /// <returns>VirtSki Result (OK >= 0)</returns>
      public int StatusPOA(int ponr, int grnr)
      {
         int di, Res;
         TVSString RetStr = new TVSString();

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            return -1;
         }

         // nach einem Kommando hier als Ergebnis-Variabeln die FCardInfo-Struktur zurücksetzen
         ClearCardInfoStru();

         // Device-Handle holen
         di = GetDeviceHandle(grnr);
         if (di < 0)
         {
            return -1;
         }

         VS_GetDisplay1(di, ref RetStr);
         FCardInfo.disp1 = RetStr.Data;
         VS_GetDisplay2(di, ref RetStr);
         FCardInfo.disp2 = RetStr.Data;
         FCardInfo.light = VS_GetLight(di);
         FCardInfo.turnstile = VS_GetTurnstileStatus(di);
         // Nothing is sent to the device, so the result is always 0 once a handle was found.
         Res = 0;

         return Res;
      }


      /// <summary>
      /// Ticket am POA/Leser lesen
      /// </summary>
      /// <param name="apid">APNum</param>
      /// <param name="coid">coid</param>
      /// <param name="ponr">POBNR</param>
      /// <param name="grnr">GRNR</param>
      /// <param name="lLeser">Licht/Drehkreuz-Status des Lesers abfragen</param>
      /// <param name="chid">chip id</param>
      /// <param name="srnr">chip seriennummer</param>
      /// <param name="sImage">Image in hex</param>
      /// <returns>VirtSki Result (OK >= 0)</returns>
      public int ReadCard(int apid, int coid, int ponr, int grnr, bool lLeser, int chid, string srnr, string sImage)
      {
         int di, i1, i2, n, Res;
         TVSLayer Layer = new TVSLayer();
         TVSString RetStr = new TVSString();

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            return -1;
         }

         // nach einem Kommando hier als Ergebnis-Variabeln die FCardInfo-Struktur zurücksetzen
         ClearCardInfoStru();

         // Device-Handle holen
         di = GetDeviceHandle(grnr);
         if (di < 0)
         {
            return -1;
         }

         try
         {
            UInt64 Val64 = Convert.ToUInt64(srnr);
            i1 = (int) ((Val64 >> 32) & 0xFFFFFFFF);
            i2 = (int) (Val64 & 0xFFFFFFFF);
         }
         catch (Exception)
         {
            i1 = 0;
            i2 = 0;
         }

         // Image darf den Layer (64 Bytes) nicht überschreiten
         if (sImage.Length / 2 > 64)
         {
            return -501; // Es ist ein Fehler aufgetreten.(N/A)
         }

         // HourCheck setzen
         if (VS_SetHourCheck != null)
         {
            VS_SetHourCheck(di, FHourCheck);
         }

         // Kompletten Layer aufnehmen
         Layer.Data = new byte[64];
         for (n = 0; n <= sImage.Length / 2 - 1; n++)
         {
            Layer.Data[n] = Convert.ToByte(sImage.Substring(n*2, 2), 16);
         }

         try
         {
            // Unlike the other native calls, an exception from VS_ReadLayer is caught here and
            // turned into -501. This path has no padding retry and no debit or credit handling.
            Res = VS_ReadLayer(di, apid, coid, chid, i1, i2, ref Layer, sImage.Length / 2);
         }
         catch (Exception)
         {
            Res = -501; // Es ist ein Fehler aufgetreten.(N/A)
         }

         // wenn Sicherheitsabfrage, dann PointsCorr einschalten und nochmals ausfuehren
         if (Res == -533 && VS_SetPointCorrection != null)
         {
            // Same -533 retry with point correction as in CheckTicketAtPOA. This second call has
            // no exception guard.
            VS_SetPointCorrection(di, -1);
            Res = VS_ReadLayer(di, apid, coid, chid, i1, i2, ref Layer, sImage.Length / 2);
            VS_SetPointCorrection(di, 0);
         }

         if (VS_IsDepot != null)
         {
            // The depot flag comes from the device when the export exists, and is 0 otherwise.
            int id = VS_IsDepot(di);
            FCardInfo.depot = id;
         }
         else
         {
            FCardInfo.depot = 0;
         }

         GetExpiryDate(di);
         // Copies exactly as many bytes as the caller supplied, since no padding happens in this
         // path.
         FVSImage = new byte[sImage.Length / 2];
         for (n = 0; n <= sImage.Length / 2 - 1; n++)
         {
            FVSImage[n] = Layer.Data[n];
         }
         FCardInfo.image      = FVSImage;
         FCardInfo.repu       = VS_GetCurREPU(di);
         FCardInfo.anpu       = VS_GetCurANPU(di);
         FCardInfo.rest       = VS_GetCurREST(di);
         FCardInfo.ktnr       = VS_GetCurKTNR(di);
         FCardInfo.likn       = VS_GetCurLIKN(di);
         FCardInfo.wety       = VS_GetCurWETY(di);
         FCardInfo.ztty       = VS_GetCurZTTY(di);
         FCardInfo.ztwe       = VS_GetCurZTWE(di);
         VS_GetCurKTBZ(di, ref RetStr);
         FCardInfo.ktbz       = RetStr.Data;
         VS_GetCurLILE(di, ref RetStr);
         FCardInfo.lile       = RetStr.Data;
         FCardInfo.kpnr       = VS_GetCurKPNR(di);
         FCardInfo.rekn       = VS_GetCurREKN(di);
         VS_GetCurKPBZ(di, ref RetStr);
         FCardInfo.kpbz       = RetStr.Data;
         VS_GetCurRELE(di, ref RetStr);
         FCardInfo.rele       = RetStr.Data;
         FCardInfo.fixb       = VS_GetNumOfFixeBits(di);
         FCardInfo.varb       = VS_GetNumOfVarBits(di);
         FCardInfo.lfnr       = VS_GetCurESNR(di);
         if (VS_GetCurUSEC != null)
         {
            FCardInfo.usec    = VS_GetCurUSEC(di);
            FCardInfo.vipb    = VS_GetCurVIPB(di);
         }
         else
         {
            FCardInfo.vipb    = 0;
         }
         FCardInfo.stid    = VS_GetTicketInfo(di, 1);
         FCardInfo.kanr    = VS_GetTicketInfo(di, 2);
         FCardInfo.dvy     = VS_GetTicketInfo(di, 3);
         FCardInfo.dvm     = VS_GetTicketInfo(di, 4);
         FCardInfo.dvd     = VS_GetTicketInfo(di, 5);
         FCardInfo.dvh     = VS_GetTicketInfo(di, 6);
         FCardInfo.dvn     = VS_GetTicketInfo(di, 7);
         FCardInfo.zone    = VS_GetTicketInfo(di, 8);
         FCardInfo.wety2   = VS_GetTicketInfo(di, 9);
         FCardInfo.ztty2   = VS_GetTicketInfo(di, 10);
         if (VS_GetCurUSEC == null)
         {
            FCardInfo.usec = VS_GetTicketInfo(di, 11);
         }

         if (VS_GetBarcodeSerialnumber != null)
         {
            FCardInfo.staffel = VS_GetTicketInfo(di, 13);
            FCardInfo.prody   = VS_GetTicketInfo(di, 14);
            FCardInfo.prodm   = VS_GetTicketInfo(di, 15);
            FCardInfo.prodd   = VS_GetTicketInfo(di, 16);
            FCardInfo.prodh   = VS_GetTicketInfo(di, 17);
            FCardInfo.prodn   = VS_GetTicketInfo(di, 18);
         }
         else
         {
            FCardInfo.staffel = -1;
            FCardInfo.prody   = -1;
            FCardInfo.prodm   = -1;
            FCardInfo.prodd   = -1;
            FCardInfo.prodh   = -1;
            FCardInfo.prodn   = -1;
         }

         // Create Begin date
         try
         {
            // Same begin-date rules as in CheckTicketAtPOA, including the fallback after an
            // impossible date.
            if (FCardInfo.prodd > 0 && FCardInfo.prodm > 0 && FCardInfo.prody >= 1970)
            {
               FCardInfo.dBeginn = new DateTime(FCardInfo.prody, FCardInfo.prodm, FCardInfo.prodd);
            }
            else
            {
               FCardInfo.dBeginn = new DateTime(1970, 1, 1);
            }
            if (FCardInfo.prodh > 0)
            {
               FCardInfo.dBeginn = FCardInfo.dBeginn.AddHours(FCardInfo.prodh);
            }
            if (FCardInfo.prodn > 0)
            {
               FCardInfo.dBeginn = FCardInfo.dBeginn.AddMinutes(FCardInfo.prodn);
            }
         }
         catch (Exception)
         {
            FCardInfo.dBeginn = new DateTime(1970, 1, 1);
         }

         VS_GetDisplay1(di, ref RetStr);
         FCardInfo.disp1 = RetStr.Data;
         VS_GetDisplay2(di, ref RetStr);
         FCardInfo.disp2 = RetStr.Data;
         // Light and turnstile are only queried when lLeser is set. Otherwise both are 0.
         if (lLeser)
         {
            FCardInfo.light = VS_GetLight(di);
            FCardInfo.turnstile = VS_GetTurnstileStatus(di);
         }
         else
         {
            FCardInfo.light = 0;
            FCardInfo.turnstile = 0;
         }

         // gsnr and chid come from the caller, as in CheckTicketAtPOA.
         FCardInfo.gsnr    = coid;
         FCardInfo.chid    = chid;

         return Res;
      }

      /// <summary>
      /// Schaltet PointsCorr am Device ein/aus
      /// </summary>
      /// <remarks>
      /// nGrNr = damit Device zugeordnet werden kann
      /// nKorrOn = PointCorr einschalten: 0 = aus, -1 = an
      /// </remarks>
      /// <returns>
      /// -1 = VirtSki DLL nicht geladen, -2 PointsCorr in der VirtSki DLL nicht vorhanden
      /// ansonsten Rückgabewert der DLL
      /// </returns>
      public int SetPointCorrection(int nGrNr, int nKorrOn)
      {
         int di, res;

         // wenn DLL nicht ok: Fehler zurückgeben
         if (!FVirtSkiOK)
         {
            return -1;
         }

         // noch vorhanden ?
         if (VS_SetPointCorrection == null)
         {
            return -2;
         }

         // nGrNr gehört zu welchem Device ?
         di = GetDeviceHandle(nGrNr);
         if (di < 0)
         {
            return -1;
         }

         // GetDeviceHandle has just set point correction to 0, and this call then applies nKorrOn.
         // Every later command on the same grnr goes through GetDeviceHandle again and switches it
         // back to 0.
         res = VS_SetPointCorrection(di, nKorrOn);

         return res;
      }

      /// <summary>
      /// Liefert die Barcode-Infos aus einem String
      /// </summary>
      /// <returns>-501 (Logischer Fehler) wenn DLL nicht ok oder barcode nicht ok, ansonsten 0</returns>
      public int GetBarCodeInfo(string sBarcode, ref int nGsNr, ref int nKaNr, ref int nLfNr)
      {
         TVSString v;
         int res = -501; // Es ist ein Fehler aufgetreten.(N/A)

         if (!FVirtSkiOK)
         {
            return res;
         }
         v = new TVSString();
         v.Data = sBarcode;

         // The barcode goes in through a TVSString. The serial number is also stored in
         // FCardInfo.bclfnr as a side effect, even when -501 is returned.
         nLfNr = VS_GetBarcodeSerialnumber(ref v);
         FCardInfo.bclfnr = nLfNr;
         nKaNr = VS_GetBarcodeDeviceID(ref v);
         nGsNr = VS_GetBarcodeCompanyID(ref v);
         // Success needs all three numbers above 0. Otherwise -501 is returned, while the ref
         // arguments still hold the DLL's values.
         if (nLfNr > 0 && nGsNr > 0 && nKaNr > 0)
         {
            res = 0;
         }
         return res;
      }

      /// <summary>
      /// verifiziert die mgs/gk-Maske
      /// </summary>
      /// <returns>False wenn Maske nicht gefunden</returns>
      public bool GetMasks(int nKtNr, int nKpNr, ref int mati, ref int masi, ref int mak1, ref int mak2, ref int mabc)
      {
         int n, n2, n3;
         bool lFind = false;

         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KGU.Count - 1; n3++)
               {
                  // KTNR/KPNR richtig ?
                  if (FVSPers[n].Mask[n2].KGU[n3].ktnr == nKtNr && FVSPers[n].Mask[n2].KGU[n3].kpnr == nKpNr)
                  {
                     // The first KGU in any mask with both numbers wins. The ref arguments stay
                     // untouched when nothing matches.
                     mati = FVSPers[n].Mask[n2].KGU[n3].mati;
                     masi = FVSPers[n].Mask[n2].KGU[n3].masi;
                     mak1 = FVSPers[n].Mask[n2].KGU[n3].mak1;
                     mak2 = FVSPers[n].Mask[n2].KGU[n3].mak2;
                     mabc = FVSPers[n].Mask[n2].KGU[n3].mabc;
                     lFind = true;
                     return lFind;
                  }
               }
            }
         }
         return lFind;
      }

      /// <summary>
      /// Liefert die Anzahl der Zeilen zur MA-Nummer und Druckertyp
      /// </summary>
      /// <returns>Anzahl der Zeilen</returns>
      public int GetCountMaskLines(int nMaNr, TPrinterType nPrinterTyp)
      {
         int n, n2, n3;
         int ret = 0;

         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KZZ.Count - 1; n3++)
               {
                  // MA-Nr richtig ?
                  if (FVSPers[n].Mask[n2].KZZ[n3].manr == nMaNr && FVSPers[n].Mask[n2].KZZ[n3].tptp == (int) nPrinterTyp)
                  {
                     // Counts every row with the same manr and printer type test, in the same
                     // order GetMaskLine uses, so indexes 0 to count-1 are valid there.
                     ret = ret + 1;
                  }
               }
            }
         }
         return ret;
      }

      /// <summary>
      /// Liefert die Struktur (TKZZ, TKMZ, TKDF, TKZI) zu den anzuzeigenden Texten der Druckmaske
      /// </summary>
      /// <param name="nMaNr">MA-Schlüssel</param>
      /// <param name="nIndex">laufender Index der anzuzeigenden Texte</param>
      /// <param name="nPrinterTyp">PrinterTyp</param>
      /// <param name="oKZZ">Ergebnisstruktur KZZ</param>
      /// <param name="oKMZ">Ergebnisstruktur KMZ</param>
      /// <param name="oKDF">Ergebnisstruktur KDF</param>
      /// <param name="oKZI">Ergebnisstruktur KZI</param>
      /// <returns></returns>
      public bool GetMaskLine(int nMaNr, int nIndex, TPrinterType nPrinterTyp, ref TKZZ oKZZ, ref TKMZ oKMZ, ref TKDF oKDF, ref TKZI oKZI)
      {
         int n, n2, n3, anz = 0;
         bool lFind = false;
         bool ret = false;

         lFind = false;
         for (n = 0; n <= FVSPers.Count - 1; n++)
         {
            for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
            {
               for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KZZ.Count - 1; n3++)
               {
                  // Finds the nIndex-th matching KZZ row, counting from 0 across personalities,
                  // masks and rows. For nIndex 2 the third matching row is taken.
                  if (FVSPers[n].Mask[n2].KZZ[n3].manr == nMaNr && FVSPers[n].Mask[n2].KZZ[n3].tptp == (int) nPrinterTyp)
                  {
                     if (anz == nIndex)
                     {
                        oKZZ = FVSPers[n].Mask[n2].KZZ[n3];
                        lFind = true;
                        ret = true;
                        break;
                     }
                     anz = anz + 1;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               break;
            }
         }
         if (lFind)
         {
            // Second step: the first KMZ with the row's zenr. If none exists the result is false,
            // even though oKZZ has already been filled.
            ret = false;
            lFind = false;
            for (n = 0; n <= FVSPers.Count - 1; n++)
            {
               for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
               {
                  for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KMZ.Count - 1; n3++)
                  {
                     if (FVSPers[n].Mask[n2].KMZ[n3].zenr == oKZZ.zenr)
                     {
                        oKMZ = FVSPers[n].Mask[n2].KMZ[n3];
                        lFind = true;
                        ret = true;
                        // A row with neither image (zinr 0) nor font (fonr 0) is complete once the
                        // KMZ is found.
                        if (oKMZ.zinr == 0 && oKZZ.fonr == 0)
                        {
                           return ret;
                        }
                        break;
                     }
                  }
                  if (lFind)
                  {
                     break;
                  }
               }
               if (lFind)
               {
                  break;
               }
            }
            if (lFind)
            {
               // Third step, for rows with an image: the first KZI with this zinr. If it is
               // missing the result is false. If the row has no font, the method ends successfully
               // at the match.
               if (oKMZ.zinr > 0)
               {
                  ret = false;
                  lFind = false;
                  for (n = 0; n <= FVSPers.Count - 1; n++)
                  {
                     for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
                     {
                        for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KZI.Count - 1; n3++)
                        {
                           if (FVSPers[n].Mask[n2].KZI[n3].zinr == oKMZ.zinr)
                           {
                              oKZI = FVSPers[n].Mask[n2].KZI[n3];
                              lFind = true;
                              ret = true;
                              if (oKZZ.fonr == 0)
                              {
                                 return ret;
                              }
                              break;
                           }
                        }
                        if (lFind)
                        {
                           break;
                        }
                     }
                     if (lFind)
                     {
                        break;
                     }
                  }
               }
               else
               {
                  // Without an image the KZI step counts as done, so the font step runs.
                  lFind = true;
               }
               if (lFind)
               {
                  ret = false;
                  for (n = 0; n <= FVSPers.Count - 1; n++)
                  {
                     for (n2 = 0; n2 <= FVSPers[n].Mask.Count - 1; n2++)
                     {
                        for (n3 = 0; n3 <= FVSPers[n].Mask[n2].KDF.Count - 1; n3++)
                        {
                           // Fourth step: the first KDF with the row's fonr completes the line.
                           if (FVSPers[n].Mask[n2].KDF[n3].fonr == oKZZ.fonr)
                           {
                              oKDF = FVSPers[n].Mask[n2].KDF[n3];
                              ret = true;
                              return ret;
                           }
                        }
                     }
                  }

                  // Without a matching KDF, a row with a font height gets a new KDF built from its
                  // fonr and fhgt plus fixed Arial settings. With fhgt 0 the result stays false.
                  if (ret == false && oKZZ.fhgt != 0)
                  {
                     oKDF = new TKDF();
                     oKDF.fonr = oKZZ.fonr;
                     oKDF.fobz = "Arial";
                     oKDF.hght = oKZZ.fhgt;
                     oKDF.widt = 0;
                     oKDF.escm = 0;
                     oKDF.orie = 0;
                     oKDF.weig = 400;
                     oKDF.ital = 0;
                     oKDF.ulin = 0;
                     oKDF.sout = 0;
                     oKDF.cset = 0;
                     oKDF.outp = 3;
                     oKDF.clip = 2;
                     oKDF.qual = 1;
                     oKDF.pitc = 34;
                     oKDF.fnam = "Arial";
                     oKDF.anpo = 0;
                     ret = true;
                  }
               }
            }
         }
         // The ref outputs may be partly filled even when false is returned, so callers should
         // test the result first.
         return ret;
      }

      /// <summary>
      /// Liefert, ob Plastikkarte oder ISO Karte
      /// </summary>
      /// <param name="nChipID"></param>
      /// <returns>TRUE wenn ISO, FALSE wenn sonstiges</returns>
      public bool IsISO(int nChipID)
      {
         // True for chip IDs of 3 or less, for 7, and for 20 or more. For example, 5 and 12 give
         // false, while 3, 7 and 25 give true.
         bool ret = (nChipID >= 20) || (nChipID == 7) || (nChipID <= 3);
         return ret;
      }

      #region properties
      /// <summary>
      /// Gibt FVSPers zurück.
      /// </summary>
      /// <remarks>Nur lesbar, deshalb nur Get.</remarks>
      public System.Collections.ObjectModel.Collection<TVSPers> oVSPers
      {
         get
         {
            // Returns the live collection, so callers can change its entries even though the
            // property has no setter.
            return FVSPers;
         }
      }
      
      /// <summary>
      /// Gibt FPersID zurück.
      /// </summary>
      /// <remarks>Nur lesbar, deshalb nur Get.</remarks>
      public int vsPersID
      {
         get
         {
            // Last value from LoadPersonality, which is negative if that load failed.
            return FPersID;
         }
      }
      
      /// <summary>
      /// Gibt FCardInfo zurück.
      /// </summary>
      public TVSCardInfo vsCardInfo
      {
         get
         {
            // Every command overwrites this at its start through ClearCardInfoStru, so results
            // must be read before the next command.
            return FCardInfo;
         }
         set
         {
            FCardInfo = value;
         }
      }
      
      /// <summary>
      /// Gibt FCardInfo.dAblauf zurück.
      /// </summary>
      public DateTime dAblauf
      {
         get
         {
            return FCardInfo.dAblauf;
         }
         set
         {
            FCardInfo.dAblauf = value;
         }
      }
      
      /// <summary>
      /// Gibt FEEL zurück.
      /// </summary>
      /// <remarks>Nur lesbar, deshalb nur Get.</remarks>
      public TVSEEL vsEEL
      {
         get
         {
            // Filled only by CheckTicketAtPOA, after its byte swap.
            return FEEL;
         }
      }
      
      /// <summary>
      /// Gibt FResult zurück.
      /// </summary>
      /// <remarks>Nur lesbar, deshalb nur Get.</remarks>
      public int vsResult
      {
         get
         {
            // Return value of the EEL row read in CheckTicketAtPOA, not the result of the command
            // itself.
            return FResult;
         }
      }
      
      
      /// <summary>
      /// Gibt FUAD zurück, setzt FUAD.
      /// </summary>
      public TUAD oUAD
      {
         get
         {
            return FUAD;
         }
         set
         {
            FUAD = value;
         }
      }
      
      /// <summary>
      /// Gibt FBBN zurück, setzt FBBN.
      /// </summary>
      public TBBN oBBN
      {
         get
         {
            return FBBN;
         }
         set
         {
            FBBN = value;
         }
      }
      
      
      /// <summary>
      /// Gibt FUKU zurück, setzt FUKU.
      /// </summary>
      public TUKU oUKU
      {
         get
         {
            return FUKU;
         }
         set
         {
            FUKU = value;
         }
      }
      
      /// <summary>
      /// Gibt FKTS zurück, setzt FKTS.
      /// </summary>
      public TKTS oKTS
      {
         get
         {
            return FKTS;
         }
         set
         {
            FKTS = value;
         }
      }
      
      /// <summary>
      /// Gibt FVAR zurück, setzt FVAR.
      /// </summary>
      public TVAR oVAR
      {
         get
         {
            return FVAR;
         }
         set
         {
            FVAR = value;
         }
      }
      
      /// <summary>
      /// Gibt FDebitPoints zurück, setzt FDebitPoints.
      /// </summary>
      public int nDebitPoints
      {
         get
         {
            // Read by CreateTicket and CheckTicketAtPOA and reset to -1 by both, so it must be set
            // again before every command that should use it.
            return FDebitPoints;
         }
         set
         {
            FDebitPoints = value;
         }
      }
      
      /// <summary>
      /// Gibt FPunkteTyp zurück, setzt FPunkteTyp.
      /// </summary>
      public TPointsType dtPointsType
      {
         get
         {
            // Paired with nDebitPoints. The same commands reset it to dtPersonality.
            return FPunkteTyp;
         }
         set
         {
            FPunkteTyp = value;
         }
      }
      #endregion
      
      #region variable definitions
      /// <summary>
      /// 0 means no library is loaded. LoadDLLs stores the handle and CloseDLLs frees it.
      /// </summary>
      private int FVirtSkiDLL        = 0;
      /// <summary>
      /// True only after every required export has been bound. Most public members test it first.
      /// </summary>
      private bool FVirtSkiOK        = false;
      /// <summary>
      /// Loaded personalities in load order. Each holds pools with their device lists and KLI and
      /// KRE entries, plus the masks, PPO list and aPoNr and aGrNr arrays that LoadMaskFile adds.
      /// </summary>
      private Collection<TVSPers> FVSPers;
      /// <summary>
      /// Last ID from LoadPersonality, exposed as vsPersID.
      /// </summary>
      private int FPersID;
      private int FResult;
      /// <summary>
      /// Image bytes from the latest ticket command. The same array is stored in FCardInfo.image.
      /// </summary>
      private byte[] FVSImage;
      /// <summary>
      /// Results of the latest command, cleared again at the start of each command.
      /// </summary>
      private TVSCardInfo FCardInfo;
      private TVSEEL FEEL;
      private int FHourCheck;
      private int FDebitPoints;
      private TPointsType FPunkteTyp;
      private TUAD FUAD;
      private TBBN FBBN;
      private TUKU FUKU;
      private TKTS FKTS;
      private TVAR FVAR;

      /// <summary>
      /// One field per export. Optional ones stay null when the library lacks them, and required
      /// ones are never null after a successful LoadDLLs.
      /// </summary>
      private TVS_LoadPersonality VS_LoadPersonality;
      private TVS_FreePersonality VS_FreePersonality;
      private TVS_GetNumOfPPOs VS_GetNumOfPPOs;
      private TVS_GetPPOponr VS_GetPPOponr;
      private TVS_GetPPOgsnr VS_GetPPOgsnr;
      private TVS_GetPPOpobz VS_GetPPOpobz;
      private TVS_GetNumOfKLIs VS_GetNumOfKLIs;
      private TVS_GetKLIapid VS_GetKLIapid;
      private TVS_GetKLIktnr VS_GetKLIktnr;
      private TVS_GetKLIponr VS_GetKLIponr;
      private TVS_GetKLIlikn VS_GetKLIlikn;
      private TVS_GetKLIlile VS_GetKLIlile;
      private TVS_GetKLIktbz VS_GetKLIktbz;
      private TVS_GetNumOfKREs VS_GetNumOfKREs;
      private TVS_GetKREkpnr VS_GetKREkpnr;
      private TVS_GetKREponr VS_GetKREponr;
      private TVS_GetKRErekn VS_GetKRErekn;
      private TVS_GetKRErele VS_GetKRErele;
      private TVS_GetKREkpbz VS_GetKREkpbz;
      private TVS_GetNumOfGGRs VS_GetNumOfGGRs;
      private TVS_GetGGRgrnr VS_GetGGRgrnr;
      private TVS_GetGGRponr VS_GetGGRponr;
      private TVS_GetGGRiskc VS_GetGGRiskc;
      private TVS_GetGGRisle VS_GetGGRisle;
      private TVS_GetGGRgrbz VS_GetGGRgrbz;
      private TVS_GetGGRinfo VS_GetGGRinfo;
      private TVS_CreateDevice VS_CreateDevice;
      private TVS_DeleteDevice VS_DeleteDevice;
      private TVS_GetDeviceID VS_GetDeviceID;
      private TVS_GetDeviceName VS_GetDeviceName;
      private TVS_GetGroupID VS_GetGroupID;
      private TVS_GetGroupName VS_GetGroupName;
      private TVS_GetLockTime VS_GetLockTime;
      private TVS_GetDeviceNumber VS_GetDeviceNumber;
      private TVS_ProcessLayer VS_ProcessLayer;
      private TVS_ReadLayer VS_ReadLayer;
      private TVS_CreateLayerImage VS_CreateLayerImage;
      private TVS_GetLayerImage VS_GetLayerImage;
      private TVS_SetSerialNumber VS_SetSerialNumber;
      private TVS_GetNumOfFixeBits VS_GetNumOfFixeBits;
      private TVS_GetNumOfVarBits VS_GetNumOfVarBits;
      private TVS_SignalPassage VS_SignalPassage;
      private TVS_ResetState VS_ResetState;
      private TVS_GetDisplay1 VS_GetDisplay1;
      private TVS_GetDisplay2 VS_GetDisplay2;
      private TVS_GetLight VS_GetLight;
      private TVS_GetTurnstileStatus VS_GetTurnstileStatus;
      private TVS_GetNumOfSounds VS_GetNumOfSounds;
      private TVS_GetSoundFrequency VS_GetSoundFrequency;
      private TVS_GetSoundDuration VS_GetSoundDuration;
      private TVS_GetCurREPU VS_GetCurREPU;
      private TVS_GetCurANPU VS_GetCurANPU;
      private TVS_GetCurREST VS_GetCurREST;
      private TVS_GetCurKTNR VS_GetCurKTNR;
      private TVS_GetCurLIKN VS_GetCurLIKN;
      private TVS_GetCurWETY VS_GetCurWETY;
      private TVS_GetCurZTTY VS_GetCurZTTY;
      private TVS_GetCurZTWE VS_GetCurZTWE;
      private TVS_GetCurKTBZ VS_GetCurKTBZ;
      private TVS_GetCurLILE VS_GetCurLILE;
      private TVS_IsDepot VS_IsDepot;
      private TVS_GetExpiry VS_GetExpiry;
      private TVS_GetCurKPNR VS_GetCurKPNR;
      private TVS_GetCurREKN VS_GetCurREKN;
      private TVS_GetCurKPBZ VS_GetCurKPBZ;
      private TVS_GetCurRELE VS_GetCurRELE;
      private TVS_GetCurESNR VS_GetCurESNR;
      private TVS_GetCurUSEC VS_GetCurUSEC;
      private TVS_GetCurVIPB VS_GetCurVIPB;
      private TVS_SetDebitValue VS_SetDebitValue;
      private TVS_SetCreditValue VS_SetCreditValue;
      private TVS_SetHourCheck VS_SetHourCheck;
      private TVS_SetPointCorrection VS_SetPointCorrection;
      private TVS_GetTicketInfo VS_GetTicketInfo;
      private TVS_GetCurEELRow VS_GetCurEELRow;
      private TVS_ReadLayerReal VS_ReadLayerReal;
      private TVS_GetPermissionID VS_GetPermissionID;
      private TVS_SetTransactionCheck VS_SetTransactionCheck;
      private TVS_SetCheckMask VS_SetCheckMask;
      private TVS_GetCurrentBarcodeString VS_GetCurrentBarcodeString;
      private TVS_GetBarcodeSerialnumber VS_GetBarcodeSerialnumber;
      private TVS_GetBarcodeDeviceID VS_GetBarcodeDeviceID;
      private TVS_GetBarcodeCompanyID VS_GetBarcodeCompanyID;
      private TVS_BarcodeToVirtualLayer VS_BarcodeToVirtualLayer;
      #endregion

      #region endian/order correction
      /// <summary>
      /// Dreht die Byte-Reihenfolge einer Zahl (big/little endian). 
      /// </summary>
      /// <param name="n">RefParameter</param>
      /// <remarks>
      /// Wird nur aufgerufen, wenn die Daten vom/zum VSII-Device/Dll kommen.
      /// </remarks>
      private void DreheWord(ref ushort n)
      {
         // Swaps the two bytes, so 0x1234 becomes 0x3412.
         n = (ushort) (((n & 0xFF) << 8) | ((n & 0xFF00) >> 8));
      }
      
      /// <summary>
      /// Dreht die Byte-Reihenfolge einer Zahl (big/little endian). 
      /// </summary>
      /// <param name="n">RefParameter</param>
      /// <remarks>
      /// Wird nur aufgerufen, wenn die Daten vom/zum VSII-Device/Dll kommen.
      /// </remarks>
      private void DreheCardinal(ref uint n)
      {
         // Reverses the four bytes, so 0x11223344 becomes 0x44332211.
         n = (uint) (((n & 0xFF) << 24) | ((n & 0xFF00) << 8) | ((n & 0xFF0000) >> 8) | ((n & 0xFF000000) >> 24));
      }
      
      /// <summary>
      /// Dreht die Byte-Reihenfolge einer Zahl (big/little endian). 
      /// </summary>
      /// <param name="n">RefParameter</param>
      /// <remarks>
      /// Wird nur aufgerufen, wenn die Daten vom/zum VSII-Device/Dll kommen.
      /// </remarks>
      private void DreheInteger(ref int n)
      {
         // Taken as uint so the shifts do not carry the sign bit, then cast back. For example, 255
         // (0x000000FF) becomes 0xFF000000, which is negative as an int.
         uint w = (uint) n;
         w = (uint) (((w & 0xFF) << 24) | ((w & 0xFF00) << 8) | ((w & 0xFF0000) >> 8) | ((w & 0xFF000000) >> 24));
         n = (int) w;
      }
      #endregion


      /// <summary>Liefert den zu grnr gehörenden Pool.</summary>
      /// <param name="grnr">grnr.</param>
      private TVSPool GetVSPool(int grnr)
      {
         int handle, handle2, handle3, handle4; // loop indizes
         TVSPool PoolItem;
         PoolItem = null;
         //
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Kassa.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Kassa[handle3].grnr == grnr)
                  {
                     PoolItem = FVSPers[handle].Pool[handle2];
                     return PoolItem;
                  }
               }
               for (handle4 = 0; handle4 <= FVSPers[handle].Pool[handle2].Leser.Count - 1; handle4++)
               {
                  if (FVSPers[handle].Pool[handle2].Leser[handle4].grnr == grnr)
                  {
                     PoolItem = FVSPers[handle].Pool[handle2];
                     return PoolItem;
                  }
               }
               for (handle4 = 0; handle4 <= FVSPers[handle].Pool[handle2].MIZ.Count - 1; handle4++)
               {
                  if (FVSPers[handle].Pool[handle2].MIZ[handle4].grnr == grnr)
                  {
                     PoolItem = FVSPers[handle].Pool[handle2];
                     return PoolItem;
                  }
               }
            }
         }
         
         return PoolItem;
      }


      /// <summary>Liefert das zu grnr gehörende GGR.</summary>
      /// <param name="grnr">grnr.</param>
      private TVSGGR GetVSGGR(int grnr)
      {
         int handle, handle2, handle3, handle4; // loop indizes
         TVSGGR PoolItem;
         PoolItem = null;
         //
         for (handle = 0; handle <= FVSPers.Count - 1; handle++)
         {
            for (handle2 = 0; handle2 <= FVSPers[handle].Pool.Count - 1; handle2++)
            {
               for (handle3 = 0; handle3 <= FVSPers[handle].Pool[handle2].Kassa.Count - 1; handle3++)
               {
                  if (FVSPers[handle].Pool[handle2].Kassa[handle3].grnr == grnr)
                  {
                     PoolItem = FVSPers[handle].Pool[handle2].Kassa[handle3];
                     return PoolItem;
                  }
               }
               for (handle4 = 0; handle4 <= FVSPers[handle].Pool[handle2].Leser.Count - 1; handle4++)
               {
                  if (FVSPers[handle].Pool[handle2].Leser[handle4].grnr == grnr)
                  {
                     PoolItem = FVSPers[handle].Pool[handle2].Leser[handle4];
                     return PoolItem;
                  }
               }
               for (handle4 = 0; handle4 <= FVSPers[handle].Pool[handle2].MIZ.Count - 1; handle4++)
               {
                  if (FVSPers[handle].Pool[handle2].MIZ[handle4].grnr == grnr)
                  {
                     PoolItem = FVSPers[handle].Pool[handle2].MIZ[handle4];
                     return PoolItem;
                  }
               }
            }
         }
         
         return PoolItem;
      }


      /// <summary>
      /// Liefert ein Array mit der Definition der Properties zu einer Struktur
      /// </summary>
      /// <param name="sClassName">Name der Struktur</param>
      /// <param name="aResult">Rückgabe: Array von Records</param>
      private void GetPropertyArray(string sClassName, ref System.Collections.ArrayList aResult)
      {
         int n;
         TField ttm;
         
         // A new list replaces whatever aResult held, so every call starts empty.
         aResult = new System.Collections.ArrayList();
         // The type must be found by this namespace-qualified name without an assembly name. A
         // null t would make the next line throw.
         Type t = Type.GetType(sClassName);
         // Only public properties are listed. Their order is the field order LoadMaskFile relies
         // on.
         System.Reflection.PropertyInfo[] p = t.GetProperties();
         for (n = 0; n <= p.Length - 1; n++)
         {
            ttm = new TField();
            ttm.sField = p[n].Name;
            // The TypeCode chooses the BinaryReader call for the field. Image properties report
            // Object, which the TKZI loop handles.
            ttm.oType = Type.GetTypeCode(p[n].PropertyType);
            aResult.Add(ttm);
         }
      }
   }
}
