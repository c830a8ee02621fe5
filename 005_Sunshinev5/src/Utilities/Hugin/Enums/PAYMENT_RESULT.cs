namespace Sunshine_v5.Utilities.Hugin.Enums
{
    /// <summary>
    /// Outcomes reported by the card terminal flow. Only SUCCESS means the payment went through.
    /// NONE means there was no payment data and the kiosk returned to the main screen.
    /// NOT_END_OF_DAY and INVALID_END_OF_DAY share one description, so only the value tells them
    /// apart.
    /// </summary>
    public enum PAYMENT_RESULT
    {
        /// <summary>
        /// 決済成功
        /// </summary>
        SUCCESS = 1,

        /// <summary>
        /// 端末接続失敗
        /// </summary>
        NOT_CONNECTED = 2,

        /// <summary>
        /// 1日決済未完了
        /// 文をすべて印刷するか、文2を印刷できませんでした
        /// </summary>
        NOT_END_OF_DAY = 3,

        /// <summary>
        /// 1日決済未完了
        /// 文をすべて印刷するか、文2を印刷できませんでした
        /// </summary>
        INVALID_END_OF_DAY = 4,

        /// <summary>
        /// 端末鍵が正常に読み込まれませんでした。
        /// </summary>
        NOT_TERMINAL_KEY_LOADED = 5,

        /// <summary>
        /// 端末の生成に失敗しました。
        /// </summary>
        NOT_TERMINAL_CREATION = 6,

        /// <summary>
        /// 端末鍵の交換に失敗しました。
        /// </summary>
        NO_TERMINAL_KEY_EXCHANGE = 7,

        /// <summary>
        /// 端末鍵を適用できませんでした。
        /// </summary>
        LOAD_TERMINAL_KEY = 8,

        /// <summary>
        /// 決済バッチが正常に読み込まれませんでした。
        /// </summary>
        NO_BATCH = 9,

        /// <summary>
        /// 決済バッチを検出できませんでした。
        /// </summary>
        CANT_SLIP = 10,

        /// <summary>
        /// 取引者取消し
        /// </summary>
        BREAK_FROM_USER = 11,

        /// <summary>
        /// BKMアプリケーションが見つかりませんでした。
        /// </summary>
        NOT_FOUND_BKM = 12,

        /// <summary>
        /// 決済データ無し、メイン画面
        /// </summary>
        NONE = 13,

        /// <summary>
        /// バッチ準備未完了
        /// 決済情報を保存することができませんでした。 再決済を遂行して決済情報を保存してください。
        /// </summary>
        NOT_SAVE_BATCH = 14
    }
}
