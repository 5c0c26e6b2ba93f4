/*
 * Defines combinable button flags and message box kinds for the custom message box.
 */
namespace Valtevik.Forms
{
	public enum ValtevikMsgBoxButtons
	{
		None = 0,
		OK = 1,
		Yes = 2,
		No = 4,
		YesNO = 6,
		Ignore = 8,
		Retry = 16,
		Abort = 32,
		Cancel = 64,
		/// <summary>
		/// Sets the OK and Cancel bits together.
		/// </summary>
		OKCancel = 65
	}

	public enum ValtevikMsgBoxTypes
	{
		Information = 0,
		Warning = 1,
		Confirmation = 2,
		Error = 3,
		Sample = 99
	}
}
