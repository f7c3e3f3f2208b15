/*
 * Holds shared static state values for the rightsizer and wastefinder applets.
 */
using System.Windows.Forms;

namespace StorageView
{
	public static class appletsState
	{
		public static states rightsizerState;
		public static states wastefinderState;

		static appletsState()
		{
		}
	}
}
