namespace Sunshine_v5.Utilities.Dnp
{
    /// <summary>
    /// Codes read back from the dye-sublimation printer. The values are fixed by the native side,
    /// so renumbering or reordering members breaks the mapping. 0x0001 to 0x000F are overall
    /// states, 0x0010 to 0x0020 are unit faults, and 0x0021 to 0x0026 apply only during firmware
    /// update.
    /// </summary>
    public enum PrinterStatus
    {
        /// <summary>
        /// 不明
        /// </summary>
        STATUS_UNKNOWN = 0x0000,

        /// <summary>
        /// 正常
        /// </summary>
        STATUS_OK = 0x0001,

        /// <summary>
        /// 状態表示なし
        /// </summary>
        STATUS_NOSTATUS = 0x0002,

        /// <summary>
        /// ペーパエンド
        /// </summary>
        STATUS_PAPEROUT = 0x0003,

        /// <summary>
        /// リボンエンド
        /// </summary>
        STATUS_RIBBONOUT = 0x0004,

        /// <summary>
        /// フタ開き
        /// </summary>
        STATUS_COVEROPEN = 0x0005,

        /// <summary>
        /// リボンエラー
        /// </summary>
        STATUS_RIBBONERR = 0x0006,

        /// <summary>
        /// ペーパエラー
        /// </summary>
        STATUS_PAPERERR = 0x0007,

        /// <summary>
        /// ペーパジャム
        /// </summary>
        STATUS_PAPERJAM = 0x0008,

        /// <summary>
        /// スクラップ回収箱切り替え設定失敗
        /// </summary>
        STATUS_SCRAPBOXERR = 0x0009,

        /// <summary>
        /// モータ冷却
        /// </summary>
        STATUS_MOTCOOLING = 0x000A,

        /// <summary>
        /// データエラー
        /// </summary>
        STATUS_DATAERR = 0x000B,

        /// <summary>
        /// システムエラー
        /// </summary>
        STATUS_SYSTEMERR = 0x000C,

        /// <summary>
        /// ハードウエアエラー
        /// </summary>
        STATUS_HARDWAREERR = 0x000D,

        /// <summary>
        /// プリンタ未初期化
        /// </summary>
        STATUS_NOT_INITIALIZED = 0x000E,

        /// <summary>
        /// オフライン状態
        /// </summary>
        STATUS_OFFLINE = 0x000F,

        /// <summary>
        /// 給紙ジャム
        /// </summary>
        UNIT_ERROR_JAMMING_SUPPLY = 0x0010,

        /// <summary>
        /// 搬送ジャム
        /// </summary>
        UNIT_ERROR_JAMMING_PASS = 0x0011,

        /// <summary>
        /// シェルジャム
        /// </summary>
        UNIT_ERROR_JAMMING_SHELL = 0x0012,

        /// <summary>
        /// 排紙トレイジャム
        /// </summary>
        UNIT_ERROR_JAMMING_EJECT = 0x0013,

        /// <summary>
        /// 排紙ジャム
        /// </summary>
        UNIT_ERROR_JAMMING_REMOVE = 0x0014,

        /// <summary>
        /// キャプスタンモータ
        /// </summary>
        UNIT_ERROR_CAPSTAN_MOTOR = 0x0015,

        /// <summary>
        /// シェルモータ
        /// </summary>
        UNIT_ERROR_SHELL_MOTOR = 0x0016,

        /// <summary>
        /// ピンチアーム
        /// </summary>
        UNIT_ERROR_PINCH = 0x0017,

        /// <summary>
        /// 搬送ガイド
        /// </summary>
        UNIT_ERROR_PASS_GUIDE = 0x0018,

        /// <summary>
        /// 斜行ガイド
        /// </summary>
        UNIT_ERROR_SKEW_GUIDE = 0x0019,

        /// <summary>
        /// 斜行搬送
        /// </summary>
        UNIT_ERROR_SKEW_REJECT = 0x001A,

        /// <summary>
        /// シェル回転
        /// </summary>
        UNIT_ERROR_SHELL_ROTATE = 0x001B,

        /// <summary>
        /// レバー
        /// </summary>
        UNIT_ERROR_LEVER = 0x001C,

        /// <summary>
        /// カッター
        /// </summary>
        UNIT_ERROR_CUTTER = 0x001D,

        /// <summary>
        /// トレイ出力
        /// </summary>
        UNIT_ERROR_TRAY_OUT = 0x001E,

        /// <summary>
        /// カバーアウト
        /// </summary>
        UNIT_ERROR_COVER_OUT = 0x001F,

        /// <summary>
        /// システム内でのエラー
        /// </summary>
        UNIT_ERROR_SYSTEM = 0x0020,

        //------------------------」「------------------------
        //   以下、ファームウェアアップデート用の動作状態
        //------------------------」「------------------------

        /// <summary>
        /// 待機中
        /// </summary>
        STATUS_FLSHPROG_IDLE = 0x0021,

        /// <summary>
        /// 書き込み中
        /// </summary>
        STATUS_FLSHPROG_WRITING = 0x0022,

        /// <summary>
        /// アップデート完了
        /// </summary>
        STATUS_FLSHPROG_FINISHED = 0x0023,

        /// <summary>
        /// 転送データエラー
        /// </summary>
        STATUS_FLSHPROG_DATA_ERR1 = 0x0024,

        /// <summary>
        /// デバイスエラー
        /// </summary>
        STATUS_FLSHPROG_DEVICE_ERR1 = 0x0025,

        /// <summary>
        /// その他エラー
        /// </summary>
        STATUS_FLSHPROG_OTHERS_ERR1 = 0x0026
    }
}
