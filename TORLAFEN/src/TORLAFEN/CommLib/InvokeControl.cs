namespace TORLAFEN.CommLib
{
	/// <summary>
	/// A hidden control whose handle is made at once, so Invoke and BeginInvoke run actions on the
	/// thread that created it.
	/// </summary>
	public class InvokeControl : System.Windows.Forms.Control
	{
		public InvokeControl()
		{
			CreateHandle();
		}
	}
}
