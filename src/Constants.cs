namespace ES920LRx_SettingTool
{
    /// <summary>
    /// 共通定数
    /// </summary>
    public static class Constants
    {
        // 書き込み進捗の初期値
        public const int WRITER_INIT_ZERO = 0;
        // プログレスバーの初期値
        public const int PROGRESS_BAR_ZERO = 0;
    }
}
