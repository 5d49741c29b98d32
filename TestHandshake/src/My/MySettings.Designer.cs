using Microsoft.VisualBasic.CompilerServices;
using System.Configuration;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

namespace TestHandshake.My
{
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
	internal sealed class MySettings : ApplicationSettingsBase
	{
		private static MySettings defaultInstance = (MySettings)SettingsBase.Synchronized(new MySettings());

		public static MySettings Default => defaultInstance;

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("172.21.3.224")]
		public string IpAddress
		{
			get
			{
				return Conversions.ToString(this["IpAddress"]);
			}
			set
			{
				this["IpAddress"] = value;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("5200")]
		public decimal Port
		{
			get
			{
				return Conversions.ToDecimal(this["Port"]);
			}
			set
			{
				this["Port"] = value;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("1")]
		public decimal Issuer
		{
			get
			{
				return Conversions.ToDecimal(this["Issuer"]);
			}
			set
			{
				this["Issuer"] = value;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("1")]
		public decimal Receiver
		{
			get
			{
				return Conversions.ToDecimal(this["Receiver"]);
			}
			set
			{
				this["Receiver"] = value;
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("False")]
		public bool UseGenericMode
		{
			get
			{
				return Conversions.ToBoolean(this["UseGenericMode"]);
			}
			set
			{
				this["UseGenericMode"] = value;
			}
		}
	}
}
