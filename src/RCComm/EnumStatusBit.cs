namespace RCComm
{
	/// <summary>ステータスバイトのビット定義</summary>
	public enum EnumStatusBit : byte
	{
		/// <summary>注意状態あり（WARNing サマリ）</summary>
		Warning = 0x08,

		/// <summary>操作状態あり（OPERation サマリ）</summary>
		Ope = 0x80
	}
}
