using System.Windows.Forms;

namespace Utility
{
	/// <summary>
	/// Shows DlgMessageBox modally over its owner and returns the button the user pressed.
	/// </summary>
	public static class UserMessage
	{
		public static DialogResult UserMessageBox(IWin32Window owner, string strMsg, string strTitle)
		{
			return UserMessageBox(owner, strMsg, strTitle, EnumIconType.ICON_WARNING, EnumBtnType.BTN_OKONLY);
		}

		public static DialogResult UserMessageBox(IWin32Window owner, string strMsg, string strTitle, EnumBtnType btn)
		{
			return UserMessageBox(owner, strMsg, strTitle, EnumIconType.ICON_WARNING, btn);
		}

		public static DialogResult UserMessageBox(IWin32Window owner, string strMsg, string strTitle, EnumIconType icon)
		{
			return UserMessageBox(owner, strMsg, strTitle, icon, EnumBtnType.BTN_OKONLY);
		}

		public static DialogResult UserMessageBox(IWin32Window owner, string strMsg, EnumIconType icon, EnumBtnType btn)
		{
			return UserMessageBox(owner, strMsg, Application.ProductName, icon, btn);
		}

		public static DialogResult UserMessageBox(IWin32Window owner, string strMsg, string strTitle, EnumIconType icon, EnumBtnType btn)
		{
			using (DlgMessageBox dlg = new DlgMessageBox())
			{
				dlg.SetDispParam(strMsg, strTitle, icon, btn);
				return dlg.ShowDialog(owner);
			}
		}
	}
}
