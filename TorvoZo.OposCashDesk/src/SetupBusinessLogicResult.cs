/*
 * Immutable outcome of a setup step: a flags value for follow-up activities, of which only None is
 * defined here, plus a success flag. Both are set in the constructor and read-only afterwards.
 */
using System;

namespace TorvoZo.OposCashDesk
{
	public class SetupBusinessLogicResult
	{
		// classes
		[Flags]
		public enum PostActivity : ushort
		{
			None                                      = 0x0000,
		}

		public SetupBusinessLogicResult(PostActivity postActivity, bool isSuccessful)
		{
			_postActivity = postActivity;
			_isSuccessful = isSuccessful;
		}

		// private members
		private PostActivity _postActivity;
		private bool _isSuccessful;

		#region properties
		public PostActivity PostActivityX
		{
			get { return _postActivity; }
		}
		public bool IsSuccessful
		{
			get { return _isSuccessful; }
		}
		#endregion
	}
}
