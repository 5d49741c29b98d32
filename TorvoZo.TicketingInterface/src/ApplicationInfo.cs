using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// ApplicationInfo class represents the state of a ticketing application.
	/// </summary>
	[Serializable]
	public class ApplicationInfo
	{
		/// <summary>
		/// ApplicationInfo contructor.
		/// </summary>
		/// <param name="state">the application state</param>
		public ApplicationInfo ( ApplicationState state )
		{
			// The state is fixed at construction; only the tag can be changed afterwards.
			_state = state;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private ApplicationInfo ()
		{
		}

		/// <summary>
		/// Application state.
		/// </summary>
		private ApplicationState _state;

		/// <summary>
		/// Returns the application state.
		/// </summary>
		public ApplicationState State
		{
			get { return _state; }
		}

		/// <summary>
		/// Application tag.
		/// </summary>
		private ApplicationTag _tag;

		/// <summary>
		/// Returns the tag, or null if no catalog searching has been performed.
		/// </summary>
		public ApplicationTag Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}
		
		/// <summary>
		/// Is the status of the application available ?
		/// </summary>
		/// <returns>true, if the status is available</returns>
		public bool IsAvailable ()
		{
			// Only Ready counts as available; every other state reports false.
			return( _state == ApplicationState.Ready );
		}
	}	
}
