using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	/// <summary>
	/// Provides access to a User.
	/// </summary>
	[Serializable]
	public class User
	{
		#region private fields

		/// <summary>
		/// Created empty and exposed as the live list, so roles are added through UserRoles.
		/// </summary>
		private List<UserRoleEnum> _userRoles = new List<UserRoleEnum>();

		#endregion private fields
		#region c'tors

		/// <summary>
		/// Only id, name and active are required; every other field starts null or unset.
		/// </summary>
		public User(Guid id, string name, bool active)
		{
			Name = name;
			Id = id;
			Active = active;
		}

		#endregion c'tors
		#region public properties

		public Guid Id { get; private set; }

		/// <summary>
		/// The user's login.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Any string the user may want to store about him or herself (user definable).
		/// </summary>
		public string Info { get; set; }

		/// <summary>
		/// CountryCode from the corresponding user.
		/// </summary>
		public CountryCode? UserLocale { get; set; }

		/// <summary>
		/// Login email of the user.
		/// </summary>
		/// <remarks>
		/// This email will be reported to notifications (If email notifications
		/// is set to the user). It is also the email username if there is not
		/// registered email credentials for the email server.
		/// </remarks>
		public string Email { get; set; }

		/// <summary>
		/// Ordinary phone number of the user. For notification purpose.
		/// </summary>
		public string Phone { get; set; }

		/// <summary>
		/// Mobile phone number of the user. For notification purpose.
		/// </summary>
		public string MobilePhone { get; set; }

		/// <summary>
		/// The users must have a organization. The primary purpose is to be able
		/// to store the organization and server settings that the user is used.
		/// </summary>
		public Guid? OrganizationId { get; set; }

		/// <summary>
		/// After the specified date the login to ARPEGE is denied for the external user. By default this value is null, which means that the account never becomes expired.
		/// </summary>
		public Date? PasswordExpiryDate { get; set; }

		/// <summary>
		/// Before and on the specified date the login to ARPEGE is not denied for the external user, but with a reminding warning to change the password. By default this value is null, which means that no reminding warning will be given.
		/// </summary>
		public Date? PasswordReminderDate { get; set; }

		/// <summary>
		/// Possible date of the last login from the corresponding user or null.
		/// </summary>
		public DateTime? LastLogin { get; set; }

		/// <summary>
		/// Flag that indicates if the corresponding user is activated or deactivated.
		/// </summary>
		public bool Active { get; set; }

		/// <summary>
		/// Indicates whether the corresponding user is effectively a physical user.
		/// The users must have a type. If the user is a physical user false needs to be set, otherwise (if the user is a technical user) true.
		/// Some SSO provider supports to sto whether the used user has physical user or technical user behind.
		/// </summary>
		public bool? TechnicalUser { get; set; }


		/// <summary>
		/// Provides access to a Users Roles.
		/// </summary>

		public IList<UserRoleEnum> UserRoles { get { return _userRoles; } }

		#endregion public properties
	}
}
