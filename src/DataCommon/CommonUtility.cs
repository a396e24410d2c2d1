namespace DataCommon
{
    /// <summary>データベース更新時通知デリゲート情報</summary>
    public delegate void ChangeCmnDataHdr(EnumDataCmnNoticeID id);
}
