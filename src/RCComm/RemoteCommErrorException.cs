/*
 * Carries a communication-thread error to the user with a message-box title and a flag saying
 * whether to disconnect; the two-argument constructor leaves the flag false.
 */
using System;

namespace RCComm
{
	/// <summary>通信スレッドでの通信エラー（ユーザー通知用のタイトルと切断要否を持つ）</summary>
	public class RemoteCommErrorException : Exception
	{
		/// <summary>通知メッセージのタイトル</summary>
		public string GuideTitle { get; private set; }

		/// <summary>通信を切断するか</summary>
		public bool CommDisconnect { get; private set; }

		public RemoteCommErrorException(string title, string message) : this(title, message, false) {}

		public RemoteCommErrorException(string title, string message, bool disconnect) : base(message)
		{
			GuideTitle = title;
			CommDisconnect = disconnect;
		}
	}
}
