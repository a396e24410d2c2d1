/*
 * Icon and button kind enums, both byte-sized and numbered from zero in declaration order.
 */
using System.Windows.Forms;

namespace Utility
{
	/// <summary>
	/// EnumIconType 定義クラス
	/// </summary>
	public enum EnumIconType : byte
	{
		ICON_ASTERISK,
		ICON_ERROR,
		ICON_EXCLAMATION,
		ICON_HAND,
		ICON_INFOMATION,
		ICON_QUESTION,
		ICON_WARNING,
		ICON_WINLOGO,
		/// <summary>
		/// ICON_APPLICATION, the last icon kind, is 8.
		/// </summary>
		ICON_APPLICATION
	}
	/// <summary>
	/// EnumBtnType 定義クラス
	/// </summary>
	public enum EnumBtnType : byte
	{
		BTN_OKONLY,
		BTN_OK_CAN,
		BTN_ABORT,
		BTN_YESNO_CAN,
		BTN_YESNO,
		BTN_RETRY_CAN
	}
}
