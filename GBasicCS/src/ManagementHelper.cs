/*
 * Creates a Windows disk share through WMI, with share permissions that grant full control to
 * Everyone. CreateShareEveryoneFullControl builds a Win32_SecurityDescriptor holding one allow ACE
 * for the World SID. It then passes that descriptor to AddSharedFolder, which calls
 * Win32_Share.Create and turns any non-zero return code into an exception naming the share, the
 * folder and the status.
 */
using System;
using System.Management;
using System.Security.Principal;
using System.IO;
using System.Security.AccessControl;

namespace GBasicCS
{
    /// <summary>
    /// Represents a helper class to work with local and remote computers
    /// </summary>
    public static class ManagementHelper
    {
        /// <summary>
        /// Return codes of Win32_Share.Create. A code not listed here still casts, and appears as
        /// its number in the exception message.
        /// </summary>
        internal enum MethodStatus : uint
        {
            Success = 0,
            AccessDenied = 2,
            UnknownFailure = 8,
            InvalidName = 9,
            InvalidLevel = 10,
            InvalidParameter = 21,
            DuplicateShare = 22,
            RedirectedPath = 23,
            UnknownDevice = 24,
            NetNameNotFound = 25
        }

        /// <summary>
        /// Security descriptor control bits. Only SE_DACL_PRESENT is used, marking the supplied
        /// DACL as the one to apply.
        /// </summary>
        internal enum ControlFlags : uint
        {
            SE_OWNER_DEFAULTED = 0x0001,
            SE_GROUP_DEFAULTED = 0x0002,
            SE_DACL_PRESENT = 0x0004,
            SE_DACL_DEFAULTED = 0x0008,
            SE_SACL_PRESENT = 0x0010,
            SE_SACL_DEFAULTED = 0x0020,
            SE_DACL_AUTO_INHERIT_REQ = 0x0100,
            SE_SACL_AUTO_INHERIT_REQ = 0x0200,
            SE_DACL_AUTO_INHERITED = 0x0400,
            SE_SACL_AUTO_INHERITED = 0x0800,
            SE_DACL_PROTECTED = 0x1000,
            SE_SACL_PROTECTED = 0x2000,
            SE_SELF_RELATIVE = 0x8000
        }

        internal static void AddSharedFolder(string folderPath, string shareName, string description, ManagementObject securityDescriptor)
        {
            // Create is invoked on the class itself, because it is a static WMI method of
            // Win32_Share.
            ManagementClass shareClass = new ManagementClass("Win32_Share");
            ManagementBaseObject inParams = shareClass.GetMethodParameters("Create");

            inParams["Description"] = description;
            inParams["Name"] = shareName;
            inParams["Path"] = folderPath;
            inParams["Type"] = 0x0; // Disk Drive
            inParams["Password"] = null; // Access Password
            inParams["Access"] = securityDescriptor; // It is equal of ACE for Security Descriptor

            ManagementBaseObject outParams = shareClass.InvokeMethod("Create", inParams, null);
            // ReturnValue is a uint32, which matches the enum's underlying type, so the unbox and
            // cast succeed.
            MethodStatus result = (MethodStatus)outParams.Properties["ReturnValue"].Value;
            if (result != MethodStatus.Success)
                throw new Exception(string.Format("AddSharedFolder failed. Share:<{0}> Folder:<{1}> Result:{2}", shareName, folderPath,result));

        }

        internal static ManagementObject GetSecurityDescriptor(SecurityIdentifier securityIdentifier, FileSystemRights accessMask)
        {
            // converting SID to byte[]
            byte[] sidArray = new byte[securityIdentifier.BinaryLength];
            // Writes the SID's binary form into an array sized by BinaryLength, the byte form that
            // Win32_Trustee.SID takes.
            securityIdentifier.GetBinaryForm(sidArray, 0);

            //Creating of Security Descriptor
            ManagementObject securityDescriptor = new ManagementClass("Win32_SecurityDescriptor");
            {
                ManagementObject trustee = new ManagementClass("Win32_Trustee");
                {
                    trustee["SID"] = sidArray;
                }

                ManagementObject ace = new ManagementClass("Win32_Ace");
                {
                    ace["AccessMask"] = accessMask;
                    // ContainerInherit | ObjectInherit has the value 3, matching the
                    // object-inherit and container-inherit ACE flag bits. Allow is 0, the
                    // access-allowed ACE type.
                    ace["AceFlags"] = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
                    ace["AceType"] = AccessControlType.Allow;
                    ace["Trustee"] = trustee;
                }

                securityDescriptor["ControlFlags"] = ControlFlags.SE_DACL_PRESENT;
                // The DACL holds a single ACE, so the share grants access to this one trustee
                // only.
                securityDescriptor["DACL"] = new object[] { ace };
            }

            return securityDescriptor;
        }

        /// <summary>
        /// Create
        /// </summary>
        public static void CreateShareEveryoneFullControl(string path, string shareName)
        {
            // The World SID is the Everyone group. It is not domain-specific, so null is passed as
            // the domain.
            ManagementObject securityDescriptor = GetSecurityDescriptor(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl);

            AddSharedFolder(path, shareName, shareName, securityDescriptor);
        }


    }
}
