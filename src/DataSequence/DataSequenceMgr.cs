/*
 * Keeps a list of output sequence steps, loads and saves it as XML, and imports it from a
 * sectioned text file. Each step holds common timing and jump fields plus waveform area fields.
 * The range table m_Table supplies limits, display digits, defaults and command text for each
 * range, and m_Setting holds mode, range, model text and the step list; public members read or
 * write them under lock(this). Step edits keep the 1-based jump and branch targets of other steps
 * pointing at the same steps, and grid copy, paste and clear work on chosen fields over an
 * inclusive step range. UpdateSequenceRunState is driven from outside with the running step and a
 * tick, and posts m_SeqRunUpdateEvent to the parent form when the run display should change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DataCommon;
using Utility;

namespace DataSequence {

    /// <summary>
    /// State is guarded by locking this instance. Monitor locks are reentrant, so locked members
    /// such as CheckAllSettingData and GetSeqCommand can call GetStepCommonData and
    /// GetStepAreaData, which take the same lock again, without deadlocking.
    /// </summary>
    public class DataSequenceMgr {
        /////////////////////////////////////////////////////////////////////
        // 固有値
        /////////////////////////////////////////////////////////////////////
        // ステップ数上限
        public static int MAX_STEP_NUM = 255;
        public const int MemoryNoMax = 5;       // メモリ番号最大

        // セーブファイルについて
        private const String SEQ_SETTING_FILE = @"\DataSeqSetting.xml";               // 設定保存ファイル

        // シーケンス管理
        private const long UPDATE_TICK = 100;       // 100ms

        // シーケンス動作状態
        private enum EnumSeqOpeStatus : byte {
            /// <summary>
            /// Seq_Stop, Seq_Run and Seq_Hold are the states the run tracker compares between
            /// calls; TermCnt follows them as a count marker and is never assigned as a status by
            /// the code here.
            /// </summary>
            Seq_Stop = 0, Seq_Run, Seq_Hold, TermCnt
        }

        /////////////////////////////////////////////////////////////////////
        // メンバ変数
        /////////////////////////////////////////////////////////////////////
        public UpdateSequenceHdr m_SeqRunUpdateEvent;

        // フォーム関係
        protected Form m_frmParent;                     // 親

        // 内部データベース
        protected tagDataTable m_Table = new tagDataTable();               // 設定範囲値
        /// <summary>
        /// Replaced as a whole object by LoadFileSetting and ImportFileSetting, while the step edit
        /// methods change the step list inside it in place.
        /// </summary>
        protected tagDataSetting m_Setting = new tagDataSetting();           // 設定状態

        // マネジャー
        protected DataCommonMgr m_pCmnData;             // 共通データ

        // 現在の表示単位（ファイルに保存しない）
        protected EnumTimeUnit m_TimeUnit = EnumTimeUnit.Second;

        // その他状態保存変数
        private int m_SelStep = 0;                      // 現在選択中のステップ番号
        /// <summary>
        /// Set to -1 by the clear path and on each start or stop of a run, so the first timed
        /// update after a start always counts as a step change and loads that step's target.
        /// </summary>
        private int m_RunStep = 0;                      // 現在動作中のステップ番号
        /// <summary>
        /// Status seen on the previous UpdateSequenceRunState call; transitions are found by
        /// comparing it with the status read from the common data bits.
        /// </summary>
        private EnumSeqOpeStatus m_BackUpStatus = EnumSeqOpeStatus.Seq_Stop;                   // 前回動作状態

        //ステップ、トータル経過時間
        private long m_BackUpTick = 0;                  // 最後に動作中の時間
        /// <summary>
        /// Computed when the running step changes, as that step's time field multiplied by 10000;
        /// the step timer wraps against it.
        /// </summary>
        private long m_RunStepTargetTick = 0;           // 現ステップの設定時間
        private long m_RunStepElapTick = 0;             // 現ステップの経過時間
        /// <summary>
        /// Grows by every tick delta measured while running, including deltas too short to advance
        /// the step timer.
        /// </summary>
        private long m_RunTotalElapTick = 0;            // 総合計経過時間

        // ステップコピー・貼付バッファ
        private List<tagStepData> m_CopyBuff = new List<tagStepData>();
        /// <summary>
        /// Field lists recorded at copy time; a paste proceeds only when its own list matches the
        /// stored one item for item in the same order. The step buffer above is shared by common
        /// and area copies, so either kind of copy replaces the steps held for the other.
        /// </summary>
        private List<EnumCmnDataID> m_CopyCmnParamList = new List<EnumCmnDataID>();
        private List<EnumAreaDataID> m_CopyAreaParamList = new List<EnumAreaDataID>();
        // 各レンジにおけるデフォルトステップデータ
        private tagStepData[] m_DefaultStepData = new tagStepData[Enum.GetValues(typeof(EnumRange)).Length];

        /////////////////////////////////////////////////////////////////////
        // 公開メンバ関数
        /////////////////////////////////////////////////////////////////////
        public DataSequenceMgr() {
            // 各レンジにおけるデフォルトステップデータの作成
            InitTableData();
        }

        ~DataSequenceMgr() {
        }

        /// <summary>
        /// The parent form is stored first because message boxes need it, and the common data
        /// before ChangeModelDataType and LoadFileSetting read its model. A failed settings load is
        /// ignored here: the error text is discarded and m_Setting keeps the object it was
        /// constructed with.
        /// </summary>
        public void Initialize(Form Parent, ref DataCommonMgr CmnData) {
            m_frmParent = Parent;                           // 並びを変えてはならない
            m_pCmnData = CmnData;                           // 共通データ

            ChangeModelDataType(CmnData.Model);
            // シーケンス設定ファイル読み込み
            String err = "";
            LoadFileSetting(Application.StartupPath + SEQ_SETTING_FILE, ref err);
        }

        /// <summary>
        /// Writes the settings back to the same fixed path under the application startup folder
        /// that Initialize reads from; SaveFileSetting stamps the current model text first, and its
        /// result is not checked here.
        /// </summary>
        public void Exit() {
            SaveFileSetting(Application.StartupPath + SEQ_SETTING_FILE);
        }


        /// <summary>
        /// 設定値テーブルをファイルから読み込む
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <returns>読み込んだ結果</returns>
        public bool LoadFileTable(String filepath) {
            // Each rejection returns before m_Table is touched, so a missing file, a null read
            // result or a table that fails CheckValidate leaves the previous table and default
            // steps in effect.
            lock (this) {
                // ファイルの存在チェック
                if (!System.IO.File.Exists(filepath)) return false;
                // The defaults for new and cleared steps are rebuilt from the accepted table
                // before the lock is released, so no other locked call can add a step from the old
                // defaults in between.
                tagDataTable tbl = (tagDataTable)Tool.LoadXmlEx(filepath, typeof(tagDataTable));
                if (tbl == null) return false;

                // データフォーマットのチェック
                if (!tbl.CheckValidate()) return false;

                // OK！
                m_Table = tbl;

                // 各データの更新
                InitTableData();
            }

            return true;
        }

        /// <summary>
        /// 設定値テーブルをファイルに保存する
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <returns>処理結果</returns>
        public bool SaveFileTable(String filepath) {
            lock (this) {
                // Saves the table as indented XML under the lock; only the helper's boolean result
                // is passed back.
                if (!Tool.SaveXmlEx(filepath, m_Table, (int)System.Xml.Formatting.Indented)) return false;
            }
            return true;
        }


        /// <summary>
        /// シーケンス設定値をファイルから読み込む
        /// エラーだった場合は何もしない
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="err_reason">エラー理由分</param>
        /// <returns>処理結果</returns>
        public bool LoadFileSetting(String filepath, ref String err_reason) {
            // Checks run in a fixed order: the file exists, the XML reads to a non-null object,
            // the content validates with at most MAX_STEP_NUM steps, and the saved model fits the
            // current one. Each failure sets err_reason to a resource message and returns without
            // changing m_Setting.
            lock (this) {
                // ファイルの存在チェック
                if (!System.IO.File.Exists(filepath)) {
                    err_reason = CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.FileLoadErr_NotExist;
                    return false;
                }

                // ファイルを読み込む
                tagDataSetting set = (tagDataSetting)Tool.LoadXmlEx(filepath, typeof(tagDataSetting));
                if (set == null) {
                    err_reason = CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.FileLoadErr_Format;
                    return false;
                }

                // ファイル内容のチェック
                if (!set.CheckValidate() || set.datalist.Count > MAX_STEP_NUM) {
                    err_reason = CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.FileLoadErr_Format;
                    return false;
                }

                // Model text equal to the current model's display text passes at once. Otherwise
                // two listed legacy names pass only when the current model is one specific
                // EnumModel value, a third passes only when the current model is
                // default(EnumModel), the first value, and any other name fails.
                bool is_model_ok = true;
                // 保存時の機種情報と現在の機種が異なるかのチェック
                if (set.model != DataCommon.EnumTextMgr.GetDispText(m_pCmnData.Model)) {// 同じでない
                    if (set.model == "EC1000S" || set.model == "EC750S") {//baseModelがEC1000Sのとき
                        is_model_ok = m_pCmnData.Model == EnumModel.APS_1102;//1102ならOK
                    } else if (set.model == "EC1000SA") {
                        is_model_ok = m_pCmnData.Model == default(EnumModel);//先頭の機種ならOK
                    } else {
                        is_model_ok = false;//でなければNG
                    }
                }
                // モードが正しくない場合は何もしない
                if (!is_model_ok) {
                    // The model text read from the file is inserted into the message format so the
                    // user sees which model was rejected.
                    err_reason = String.Format(CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.FileLoadErr_Model, set.model);
                    return false;
                }

                // Step numbers are reassigned 1, 2, 3 in list order, so numbers stored in the file
                // are not kept; the model text is then overwritten with the current model so the
                // next save records that model.
                int step = 1;
                foreach (tagStepData s in set.datalist) {
                    s.no = step++;
                }
                set.model = DataCommon.EnumTextMgr.GetDispText(m_pCmnData.Model);
                m_Setting = set;
            }

            return true;
        }

        /// <summary>
        /// シーケンス設定値をファイルに保存する
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <returns>処理結果</returns>
        public bool SaveFileSetting(String filepath) {
            // The model text is refreshed before writing, so the saved file names the model in
            // use, which LoadFileSetting later compares against.
            lock (this) {
                m_Setting.model = DataCommon.EnumTextMgr.GetDispText(m_pCmnData.Model);
                if (!Tool.SaveXmlEx(filepath, m_Setting, (int)System.Xml.Formatting.Indented)) return false;
            }
            return true;
        }


        /// <summary>
        /// 設定値テーブルをファイルから読み込む
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="err_reason">エラー理由分</param>
        /// <returns>処理結果</returns>
        public bool ImportFileSetting(String filepath, ref String err_reason) {
            // ファイルの存在チェック
            if (!System.IO.File.Exists(filepath)) {
                err_reason = CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.FileLoadErr_NotExist;
                return false;
            }

            // Parsing fills a new object outside the lock; m_Setting is swapped only at the end,
            // after every line has parsed and the result has validated, so a bad file never leaves
            // a half-imported sequence in use. The new object starts with the current model's
            // display text.
            tagDataSetting set = new tagDataSetting();

            // CAS電源に合わせて作成
            set.model = DataCommon.EnumTextMgr.GetDispText(m_pCmnData.Model);

            // Set by any unrecognised line, wrong piece count or unparsable value; the loop then
            // breaks and the import fails with the format message.
            bool is_format_err = false; // フォーマットエラー検出

            // CSVデータ読み込み
            using (System.IO.StreamReader sr = new System.IO.StreamReader(filepath, System.Text.Encoding.Default)) {
                // Holds the latest [SECTION] line; data lines are read according to it. A data
                // line before any header matches no section and falls through to the format error.
                String hdr = ""; // ヘッダ
                String pstr = ""; // 読み込み文字列
                tagStepData step = null; // 作業用ステップ

                // Splitting on '#', '=' and ',' turns a line such as KEY=a,b into segment[0] as
                // the key followed by the values. A non-empty line that yields fewer than two
                // pieces is skipped rather than rejected.
                char[] sep = new char[] { '#', '=', ',' };
                string[] segment; // 切り離したデータ

                // 1行ずつ読み込む
                while ((pstr = sr.ReadLine()) != null) {
                    // 空白行は無視する
                    if (pstr == "") continue;
                    // コメントは無視する
                    if (pstr.StartsWith(";")) continue;
                    // ヘッダか示すか
                    if (pstr.StartsWith("[") && pstr.EndsWith("]")) {
                        // ヘッダを保存する
                        hdr = pstr;
                        continue;
                    }

                    // データ内容を取得
                    segment = pstr.Split(sep);
                    // 空白行は無視する
                    if (segment == null || segment.Length < 2) continue;

                    // データ追加
                    if (hdr == "[FILE]") {
                        // プログラムID
                        if (segment[0] == "PROGID") {
                            // PROGID passes with exactly one value of any content; any other piece
                            // count falls through to the format error at the end of the loop body.
                            if (segment.Length == 2) continue;
                        }
                        // バージョン番号
                        if (segment[0] == "VERNO") {
                            // VERNO must carry exactly one value equal to the single accepted
                            // version string; a different version is not caught here and falls
                            // through to the format error.
                            if (segment.Length != 2) { is_format_err = true; break; }
                            if (segment[1] == "2.0.0") continue;
                        }
                    } else if (hdr == "[SYSTEM]") {
                        //　製品名（系統制御機など）
                        if (segment[0] == "SS_MODEL") {
                            // SS_MODEL passes only for the two listed names; the other known
                            // system keys are read past without checking their values or piece
                            // counts.
                            if (segment.Length != 2) { is_format_err = true; break; }
                            if (segment[1] == "EC1000S" || segment[1] == "APS-1102") continue;
                        } else if (segment[0] == "SS_CNT") {
                            continue;
                        } else if (segment[0] == "SS_INTERFACE0") {
                            continue;
                        } else if (segment[0] == "SS_ADDRESS0") {
                            continue;
                        } else if (segment[0] == "SS_SERIALNO0") {
                            continue;
                        } else if (segment[0] == "SS_CHNCNT0") {
                            continue;
                        }
                    } else if (hdr == "[MODE]") {
                        // レンジ　0=100V系、1=200V系
                        if (segment[0] == "MD_MODESET00") {
                            // MD_MODESET00 carries two values: the first gives the mode (0 for
                            // AC_INT, 1 for ACDC_INT) and the second the range (0 for V100, 1 for
                            // V200); any other value is a format error.
                            if (segment.Length != 3) { is_format_err = true; break; }
                            if (segment[1] == "0") {
                                set.mode = EnumMode.AC_INT;
                            } else if (segment[1] == "1") {
                                set.mode = EnumMode.ACDC_INT;
                            } else {
                                is_format_err = true;
                                break;
                            }
                            if (segment[2] == "0") {
                                set.rng = EnumRange.V100;
                            } else if (segment[2] == "1") {
                                set.rng = EnumRange.V200;
                            } else {
                                is_format_err = true;
                                break;
                            }
                            continue;
                        }
                    } else if (hdr == "[DATA]") {
                        if (segment[0] == "ST_SETVAL") {
                            // ST_SETVAL needs exactly 12 pieces: the key, a 0-based step index,
                            // time, a time unit flag, then end phase enable, end phase, terminate,
                            // jump step, cycle count and two branch targets at fixed positions.
                            if (segment.Length != 12) { is_format_err = true; break; }

                            int step_no;
                            if (!int.TryParse(segment[1], out step_no)) { is_format_err = true; break; }
                            // Steps must arrive in order. An index equal to the current count
                            // appends a new step numbered count+1, a smaller index edits an
                            // existing step, and a negative index or a gap fails. Example: with 2
                            // steps parsed, index 2 adds step number 3, index 1 edits the second
                            // step, and index 3 fails.
                            if (step_no < 0 || step_no >= set.datalist.Count + 1) { is_format_err = true; break; }
                            if (step_no == set.datalist.Count) {
                                // ステップを追加する
                                step = new tagStepData();
                                step.no = set.datalist.Count + 1;
                                set.datalist.Add(step);
                            } else {
                                step = set.datalist[step_no];
                            }

                            double time;
                            int t_unit;
                            if (!double.TryParse(segment[2], out time)) { is_format_err = true; break; }
                            if (!int.TryParse(segment[3], out t_unit)) { is_format_err = true; break; }
                            // Only flags 0 and 1 are allowed. With flag 0 the time is divided by
                            // 1000 before being passed on as text; with flag 1 it is passed
                            // unchanged. Example: 250 with flag 0 becomes 0.25.
                            if (t_unit < 0 || t_unit > 1) { is_format_err = true; break; }
                            if (t_unit == 0) { // s
                                time /= 1000.0; // ms   単位が違うので、変換する
                            }
                            // Each value goes through the same range check as an interactive edit,
                            // but with disperr false, so no message box appears and the jump
                            // target count check is skipped; any rejected value fails the whole
                            // import.
                            if (!SetStepCommonData(step_no, EnumCmnDataID.time, time.ToString(), false, ref set)) { is_format_err = true; break; }
                            if (!SetStepCommonData(step_no, EnumCmnDataID.end_phase_enable, segment[4], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepCommonData(step_no, EnumCmnDataID.end_phase, segment[5], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepCommonData(step_no, EnumCmnDataID.terminate, segment[7], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepCommonData(step_no, EnumCmnDataID.jump_step, segment[8], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepCommonData(step_no, EnumCmnDataID.jump_num, segment[9], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepCommonData(step_no, EnumCmnDataID.branch0_jump, segment[10], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepCommonData(step_no, EnumCmnDataID.branch1_jump, segment[11], false, ref set)) { is_format_err = true; break; }

                            // 有効状態の調整
                            step.cmn.jump_step_enable = step.cmn.jump_step == 0 ? false : true;
                            step.cmn.branch0_jump_enable = step.cmn.branch0_jump == 0 ? false : true;
                            step.cmn.branch1_jump_enable = step.cmn.branch1_jump == 0 ? false : true;
                            continue;
                        }
                        if (segment[0] == "SE_SETVAL") {
                            // SE_SETVAL needs exactly 21 pieces: the key, a control field that
                            // must be 0, the index of an existing step, then the area values at
                            // fixed positions.
                            if (segment.Length != 21) { is_format_err = true; break; }

                            int ctrl, step_no;
                            if (!int.TryParse(segment[1], out ctrl) || !int.TryParse(segment[2], out step_no)) { is_format_err = true; break; }
                            // Unlike ST_SETVAL, this line cannot append, so the step must already
                            // have been created by an earlier ST_SETVAL line.
                            if (ctrl != 0 || step_no < 0 || step_no >= set.datalist.Count) { is_format_err = true; break; }

                            // The wave is stored before the voltage because SetStepAreaData maps
                            // the volt id to volt_vrms or volt_vpp by the step's current wave;
                            // storing voltage first would check and store it against whatever wave
                            // the new step held before.
                            if (!SetStepAreaData(step_no, EnumAreaDataID.wave_mode, segment[12], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.wave, segment[13], false, ref set)) { is_format_err = true; break; }

                            if (!SetStepAreaData(step_no, EnumAreaDataID.offset_mode, segment[3], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.offset, segment[4], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.volt_mode, segment[6], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.volt, segment[7], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.freq_mode, segment[9], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.freq, segment[10], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.start_phase_mode, segment[15], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.start_phase, segment[16], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.sync_mode, segment[18], false, ref set)) { is_format_err = true; break; }
                            if (!SetStepAreaData(step_no, EnumAreaDataID.sync, segment[19], false, ref set)) { is_format_err = true; break; }
                            continue;
                        }
                    }
                    // 上記以外はフォーマットエラー
                    is_format_err = true;
                    break;
                }
            }
            // The finished setting is validated once more; only a clean parse that also passes
            // CheckValidate is published, under the lock.
            if (is_format_err || !set.CheckValidate()) {
                err_reason = CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.FileLoadErr_Format;
                return false;
            }
            lock (this) {
                m_Setting = set;
            }

            return true;
        }


        /// <summary> シーケンスステップをクリア </summary>
        public void ClearStepData() {
            lock (this) {
                // Empties the list in place and leaves mode, range and model text unchanged;
                // CheckAllSettingData reports false until a step is added again.
                m_Setting.datalist.Clear();
            }
        }

        /// <summary>  ステップデータを追加 </summary>
        /// <returns>追加できたか否か</returns>
        public bool AddStepData() {
            lock (this) {
                // At MAX_STEP_NUM steps nothing is added. Otherwise a step is built from the
                // default step for the current range and numbered one past the last, which keeps
                // numbers equal to index+1.
                if (m_Setting.datalist.Count >= MAX_STEP_NUM) return false;

                tagStepData step = new tagStepData(m_DefaultStepData[(byte)m_Setting.rng]);
                step.no = m_Setting.datalist.Count + 1;
                m_Setting.datalist.Add(step);
            }
            return true;
        }

        /// <summary> ステップデータを挿入 </summary>
        /// <param name="step">ステップ番号(0～）</param>
        public bool InsertStepData(int step) {
            lock (this) {
                // Insertion goes only before an existing step, index 0 to Count-1, so an empty
                // list or the end position is refused; AddStepData covers appending.
                if (m_Setting.datalist.Count >= MAX_STEP_NUM) return false;
                if (step < 0 || step >= m_Setting.datalist.Count) return false;

                // 同ステップに設定していた、ジャンプ・分岐ステップは１つ増やしてしまう
                for (int i = 0; i < m_Setting.datalist.Count; i++) {
                    // Targets are 1-based, so target t points at index t-1, and every target at or
                    // after the insertion index moves up by one. Example: inserting at index 2
                    // turns a jump to 3 into 4 and leaves a jump to 2 alone; a target of 0 never
                    // qualifies because 2 <= -1 is false.
                    if (step <= m_Setting.datalist[i].cmn.jump_step - 1) {
                        ++m_Setting.datalist[i].cmn.jump_step;
                    }
                    if (step <= m_Setting.datalist[i].cmn.branch0_jump - 1) {
                        ++m_Setting.datalist[i].cmn.branch0_jump;
                    }
                    if (step <= m_Setting.datalist[i].cmn.branch1_jump - 1) {
                        ++m_Setting.datalist[i].cmn.branch1_jump;
                    }
                }

                // 挿入
                m_Setting.datalist.Insert(step, new tagStepData(m_DefaultStepData[(byte)m_Setting.rng]));

                // ステップ番号を最後から更新し直す
                for (int i = step; i < m_Setting.datalist.Count; i++) {
                    // Only entries from the insertion point on get new numbers; earlier entries
                    // keep theirs.
                    m_Setting.datalist[i].no = i + 1;
                }
            }

            return true;
        }

        /// <summary> ステップデータを削除 </summary>
        /// <param name="step">削除 ステップ番号(0～）</param>
        public bool DeleteStepData(int step) {
            lock (this) {
                // Works in two passes: the first only asks the user, the second edits. Answering
                // No to any prompt therefore returns before anything has changed.
                if (step < 0 || step >= m_Setting.datalist.Count) return false;

                // ジャンプ、分岐ステップを使用しているところがあれば、注意
                bool is_jmp = false, is_br0 = false, is_br1 = false;
                for (int i = 0; i < m_Setting.datalist.Count; i++) {
                    // Each reference kind (jump, branch 0, branch 1) prompts at most once, and
                    // only for an enabled reference to the step being deleted; disabled references
                    // are changed in the second pass without asking.
                    if (!is_jmp && m_Setting.datalist[i].cmn.jump_step_enable && step == m_Setting.datalist[i].cmn.jump_step - 1) {
                        if (UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DeleteJumptoSetting, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DeleteJumptoSetting, EnumBtnType.BTN_YESNO) == DialogResult.No) {
                            return false;
                        }
                        is_jmp = true;
                    }
                    if (!is_br0 && m_Setting.datalist[i].cmn.branch0_jump_enable && step == m_Setting.datalist[i].cmn.branch0_jump - 1) {
                        if (UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DeleteBranch1Setting, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DeleteBranch1Setting, EnumBtnType.BTN_YESNO) == DialogResult.No) {
                            return false;
                        }
                        is_br0 = true;
                    }
                    if (!is_br1 && m_Setting.datalist[i].cmn.branch1_jump_enable && step == m_Setting.datalist[i].cmn.branch1_jump - 1) {
                        if (UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DeleteBranch2Setting, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DeleteBranch2Setting, EnumBtnType.BTN_YESNO) == DialogResult.No) {
                            return false;
                        }
                        is_br1 = true;
                    }
                }
                // ジャンプ、分岐ステップを引数と同じに設定しているものを無効にしなければならない。
                for (int i = 0; i < m_Setting.datalist.Count; i++) {
                    // Every reference to the deleted step, enabled or not, is cleared to 0 and
                    // disabled, and references past it shift down by one so they still point at
                    // the same step after RemoveAt. Example: deleting index 1 clears a jump to 2
                    // and turns a jump to 4 into 3.
                    if (step == m_Setting.datalist[i].cmn.jump_step - 1) {
                        m_Setting.datalist[i].cmn.jump_step = 0;//無効
                        m_Setting.datalist[i].cmn.jump_step_enable = false;
                    }
                    if (step == m_Setting.datalist[i].cmn.branch0_jump - 1) {
                        m_Setting.datalist[i].cmn.branch0_jump = 0;
                        m_Setting.datalist[i].cmn.branch0_jump_enable = false;
                    }
                    if (step == m_Setting.datalist[i].cmn.branch1_jump - 1) {
                        m_Setting.datalist[i].cmn.branch1_jump = 0;
                        m_Setting.datalist[i].cmn.branch1_jump_enable = false;
                    }
                    // A target cleared just above is now 0, so this shift test (step < -1) is
                    // false for it and it is not shifted again.
                    if (step < m_Setting.datalist[i].cmn.jump_step - 1) {
                        --m_Setting.datalist[i].cmn.jump_step;
                        if (m_Setting.datalist[i].cmn.jump_step <= 0) {
                            m_Setting.datalist[i].cmn.jump_step = 0;
                            m_Setting.datalist[i].cmn.jump_step_enable = false;
                        }
                    }
                    if (step < m_Setting.datalist[i].cmn.branch0_jump - 1) {
                        --m_Setting.datalist[i].cmn.branch0_jump;
                        if (m_Setting.datalist[i].cmn.branch0_jump <= 0) {
                            m_Setting.datalist[i].cmn.branch0_jump = 0;
                            m_Setting.datalist[i].cmn.branch0_jump_enable = false;
                        }
                    }
                    if (step < m_Setting.datalist[i].cmn.branch1_jump - 1) {
                        --m_Setting.datalist[i].cmn.branch1_jump;
                        if (m_Setting.datalist[i].cmn.branch1_jump <= 0) {
                            m_Setting.datalist[i].cmn.branch1_jump = 0;
                            m_Setting.datalist[i].cmn.branch1_jump_enable = false;
                        }
                    }
                }

                // 削除
                m_Setting.datalist.RemoveAt(step);

                // ステップ番号を最後から更新し直す
                for (int i = step; i < m_Setting.datalist.Count; i++) {
                    // Only entries from the removed position on are renumbered to index+1.
                    m_Setting.datalist[i].no = i + 1;
                }
            }

            return true;
        }


        /// <summary>  ステップデータを一つ上へ移動 </summary>
        /// <param name="step">上へ移動させる ステップ番号(0～）</param>
        public bool MoveUpStepData(int step) {
            lock (this) {
                // Swaps the step with the one above; index 0 has nothing above it and is refused,
                // as is any index past the end.
                if (step < 1 || step >= m_Setting.datalist.Count) return false;

                // ジャンプを調整
                for (int i = 0; i < m_Setting.datalist.Count; i++) {
                    // Only enabled jump targets follow the swap: a jump to the moved step, 1-based
                    // step+1, becomes step, and a jump to the step above, 1-based step, becomes
                    // step+1, so both still point at the same content. Example: moving index 3 up
                    // turns a jump to 4 into 3 and a jump to 3 into 4. Branch targets are not
                    // adjusted.
                    if (!m_Setting.datalist[i].cmn.jump_step_enable) continue;

                    if (step == m_Setting.datalist[i].cmn.jump_step - 1) {
                        --m_Setting.datalist[i].cmn.jump_step;
                    } else if (step - 1 == m_Setting.datalist[i].cmn.jump_step - 1) {
                        m_Setting.datalist[i].cmn.jump_step = step + 1;
                    }
                    // 分岐先ステップは移動させない
                }

                // 移動
                tagStepData s = m_Setting.datalist[step];
                m_Setting.datalist[step] = m_Setting.datalist[step - 1];
                m_Setting.datalist[step - 1] = s;
            }

            return true;
        }

        /// <summary>  ステップデータを一つ下へ移動 </summary>
        /// <param name="step">下へ移動させる ステップ番号(0～）</param>
        public bool MoveDownStepData(int step) {
            lock (this) {
                // The last step has nothing below it, so step must be under Count-1.
                if (step < 0 || step >= m_Setting.datalist.Count - 1) return false;

                // ジャンプを調整
                for (int i = 0; i < m_Setting.datalist.Count; i++) {
                    if (!m_Setting.datalist[i].cmn.jump_step_enable) continue;
                    // Mirror of the move-up rule: a jump to step+1 becomes step+2 and a jump to
                    // step+2 becomes step+1. Example: moving index 1 down turns a jump to 2 into 3
                    // and a jump to 3 into 2.
                    if (step == m_Setting.datalist[i].cmn.jump_step - 1) {
                        ++m_Setting.datalist[i].cmn.jump_step;
                    } else if (step + 1 == m_Setting.datalist[i].cmn.jump_step - 1) {
                        m_Setting.datalist[i].cmn.jump_step = step + 1;
                    }
                    // 分岐先ステップは移動させない
                }

                // 移動
                tagStepData s = m_Setting.datalist[step];
                m_Setting.datalist[step] = m_Setting.datalist[step + 1];
                m_Setting.datalist[step + 1] = s;
            }

            return true;
        }

        /// <summary>  得意な共通パラメータ入力内容をコピー </summary>
        /// <param name="nStartStep">対象コピー開始ステップ</param>
        /// <param name="nEndStep">対象コピー終了ステップ</param>
        /// <returns>処理結果</returns>
        public bool GridCmnCopy(int nStartStep, int nEndStep, List<EnumCmnDataID> ParamList) {
            // Only order and non-negative bounds are checked, so nEndStep must still be inside the
            // list. It runs without the lock and stores the field list together with a tagStepData
            // built from each step of the inclusive range.
            if ((nStartStep > nEndStep) || (nStartStep < 0) || (nEndStep < 0)) {
                return false;
            }

            // Clearing the shared buffer also drops steps held by an earlier area copy; the area
            // field list is left as it was.
            m_CopyBuff.Clear();
            m_CopyCmnParamList.Clear();

            for (int i = 0; i < ParamList.Count; i++) {
                m_CopyCmnParamList.Add(ParamList[i]);
            }

            for (int i = nStartStep; i < nEndStep + 1; i++) {
                m_CopyBuff.Add(new tagStepData(m_Setting.datalist[i]));
            }
            return true;
        }

        /// <summary>  電圧波出力入力内容をコピー </summary>
        /// <param name="nStartStep">対象コピー開始ステップ</param>
        /// <param name="nEndStep">対象コピー終了ステップ</param>
        /// <returns>処理結果</returns>
        public bool GridAreaCopy(int nStartStep, int nEndStep, List<EnumAreaDataID> ParamList) {
            // Same checks and buffer as GridCmnCopy, but it records the area field list; the
            // common field list keeps whatever it held.
            if ((nStartStep > nEndStep) || (nStartStep < 0) || (nEndStep < 0)) {
                return false;
            }

            m_CopyBuff.Clear();
            m_CopyAreaParamList.Clear();

            for (int i = 0; i < ParamList.Count; i++) {
                m_CopyAreaParamList.Add(ParamList[i]);
            }
            for (int i = nStartStep; i < nEndStep + 1; i++) {
                m_CopyBuff.Add(new tagStepData(m_Setting.datalist[i]));
            }
            return true;
        }

        /// <summary>  得意な共通パラメータ入力内容を貼り付け </summary>
        /// <param name="nStartStep">対象張付開始ステップ</param>
        /// <param name="nEndStep">対象張付終了ステップ</param>
        /// <returns>処理結果</returns>
        public bool GridCmnPaste(int nStartStep, int nEndStep, List<EnumCmnDataID> ParamList) {
            // コピー先が存在しない場合
            if ((nStartStep > nEndStep) || (nStartStep < 0) || (nEndStep < 0)) {
                // Every rejection shows the same message and returns false before any change: a
                // bad range, an empty buffer, a field list that differs in length or order from
                // the one copied, or a target range whose length differs from the number of
                // buffered steps.
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            if (m_CopyBuff.Count == 0) {
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            if (ParamList.Count != m_CopyCmnParamList.Count) {
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            for (int i = 0; i < ParamList.Count; i++) {
                if (ParamList[i] != m_CopyCmnParamList[i]) {
                    UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                    return false;
                }
            }

            // Example: copying steps 2 to 4 buffers 3 steps, so a paste is accepted into 5 to 7
            // but not into 5 to 6.
            if ((nEndStep - nStartStep + 1) != m_CopyBuff.Count) {
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            lock (this) {
                // Target step nStartStep+i takes the listed fields from buffered step i; fields
                // not in the list are left alone. The terminate id maps to the step_mode field.
                for (int i = 0; i < (nEndStep - nStartStep + 1); i++) {
                    for (int j = 0; j < ParamList.Count; j++) {
                        if (ParamList[j] == EnumCmnDataID.time) {
                            m_Setting.datalist[nStartStep + i].cmn.time = m_CopyBuff[i].cmn.time;                               // 0 時間
                        } else if (ParamList[j] == EnumCmnDataID.end_phase) {
                            m_Setting.datalist[nStartStep + i].cmn.end_phase = m_CopyBuff[i].cmn.end_phase;                     // 1 終了位相
                        } else if (ParamList[j] == EnumCmnDataID.end_phase_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.end_phase_enable = m_CopyBuff[i].cmn.end_phase_enable;       // 2 終了位相有効
                        } else if (ParamList[j] == EnumCmnDataID.terminate) {
                            m_Setting.datalist[nStartStep + i].cmn.step_mode = m_CopyBuff[i].cmn.step_mode;                     // 3 STEP終了処理
                        } else if (ParamList[j] == EnumCmnDataID.jump_step) {
                            m_Setting.datalist[nStartStep + i].cmn.jump_step = m_CopyBuff[i].cmn.jump_step;                     // 4 Jumpステップ
                        } else if (ParamList[j] == EnumCmnDataID.jump_step_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.jump_step_enable = m_CopyBuff[i].cmn.jump_step_enable;       // 5 Jump有効
                        } else if (ParamList[j] == EnumCmnDataID.jump_num) {
                            m_Setting.datalist[nStartStep + i].cmn.jump_num = m_CopyBuff[i].cmn.jump_num;                       // 6 Cycle回数
                        } else if (ParamList[j] == EnumCmnDataID.branch0_jump) {
                            m_Setting.datalist[nStartStep + i].cmn.branch0_jump = m_CopyBuff[i].cmn.branch0_jump;               // 7 分岐Step1
                        } else if (ParamList[j] == EnumCmnDataID.branch0_jump_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.branch0_jump_enable = m_CopyBuff[i].cmn.branch0_jump_enable; // 8 分岐Step1有効
                        } else if (ParamList[j] == EnumCmnDataID.branch1_jump) {
                            m_Setting.datalist[nStartStep + i].cmn.branch1_jump = m_CopyBuff[i].cmn.branch1_jump;               // 9 分岐Step2
                        } else if (ParamList[j] == EnumCmnDataID.branch1_jump_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.branch1_jump_enable = m_CopyBuff[i].cmn.branch1_jump_enable; //10 分岐Step2有効
                        }
                    }
                }
            }
            return true;
        }

        /// <summary> 電圧波出力入力内容を貼り付け </summary>
        /// <param name="nStartStep">対象張付開始ステップ</param>
        /// <param name="nEndStep">対象張付終了ステップ</param>
        /// <returns>処理結果</returns>
        public bool GridAreaPaste(int nStartStep, int nEndStep, List<EnumAreaDataID> ParamList) {
            // コピー先が存在しない場合
            if ((nStartStep > nEndStep) || (nStartStep < 0) || (nEndStep < 0)) {
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            if (m_CopyBuff.Count == 0) {
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            if (ParamList.Count != m_CopyAreaParamList.Count) {
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            for (int i = 0; i < ParamList.Count; i++) {
                if (ParamList[i] != m_CopyAreaParamList[i]) {
                    UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                    return false;
                }
            }

            if ((nEndStep - nStartStep + 1) != m_CopyBuff.Count) {
                UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_DiffCopySrcArea, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_DiffCopySrcArea);
                return false;
            }

            lock (this) {
                for (int i = 0; i < (nEndStep - nStartStep + 1); i++) {
                    for (int j = 0; j < ParamList.Count; j++) {
                        if (ParamList[j] == EnumAreaDataID.freq) {
                            m_Setting.datalist[nStartStep + i].area.freq = m_CopyBuff[i].area.freq;                         // 0 周波数
                        } else if (ParamList[j] == EnumAreaDataID.freq_mode) {
                            m_Setting.datalist[nStartStep + i].area.freq_mode = m_CopyBuff[i].area.freq_mode;                    // 1 周波数コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.offset) {
                            m_Setting.datalist[nStartStep + i].area.offset = m_CopyBuff[i].area.offset;                         // 5 直流電圧
                        } else if (ParamList[j] == EnumAreaDataID.offset_mode) {
                            m_Setting.datalist[nStartStep + i].area.offset_mode = m_CopyBuff[i].area.offset_mode;                // 6 オフセット設定モード
                        } else if (ParamList[j] == EnumAreaDataID.volt) {
                            // Only one voltage value moves: volt_vrms when the copied step's wave
                            // is Sin or Squ, otherwise volt_vpp, the same choice GetStepAreaData
                            // uses; the target step's wave is not consulted.
                            if ((m_CopyBuff[i].area.wave == EnumWaveType.Sin) || (m_CopyBuff[i].area.wave == EnumWaveType.Squ)) {
                                m_Setting.datalist[nStartStep + i].area.volt_vrms = m_CopyBuff[i].area.volt_vrms;           // 2 出力設定値
                            } else {
                                m_Setting.datalist[nStartStep + i].area.volt_vpp = m_CopyBuff[i].area.volt_vpp;             // 3 出力設定値
                            }
                        } else if (ParamList[j] == EnumAreaDataID.volt_mode) {
                            m_Setting.datalist[nStartStep + i].area.volt_mode = m_CopyBuff[i].area.volt_mode;                    // 4 交流電圧コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.wave) {
                            m_Setting.datalist[nStartStep + i].area.wave = m_CopyBuff[i].area.wave;                             // 7 波形
                        } else if (ParamList[j] == EnumAreaDataID.wave_mode) {
                            m_Setting.datalist[nStartStep + i].area.wave_mode = m_CopyBuff[i].area.wave_mode;                    // 8 波形コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.start_phase) {
                            m_Setting.datalist[nStartStep + i].area.start_phase = m_CopyBuff[i].area.start_phase;               // 9 開始位相
                        } else if (ParamList[j] == EnumAreaDataID.start_phase_mode) {
                            m_Setting.datalist[nStartStep + i].area.start_phase_mode = m_CopyBuff[i].area.start_phase_mode;      // A 開始位相コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.sync) {
                            m_Setting.datalist[nStartStep + i].area.sync = m_CopyBuff[i].area.sync;                             // B 同期パルス
                        } else if (ParamList[j] == EnumAreaDataID.sync_mode) {
                            m_Setting.datalist[nStartStep + i].area.sync_mode = m_CopyBuff[i].area.sync_mode;                    // C 同期パルスコマンドモード
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>  得意な共通パラメータ入力内容をクリア </summary>
        /// <param name="nStartStep">対象クリア開始ステップ</param>
        /// <param name="nEndStep">対象クリア終了ステップ</param>
        /// <returns>処理結果</returns>
        public bool GridCmnClear(int nStartStep, int nEndStep, List<EnumCmnDataID> ParamList) {
            // Resets the listed fields of the inclusive range to the default step for the current
            // range. Unlike paste it shows no message, and the end index must be inside the list.
            if ((nStartStep > nEndStep) || (nStartStep < 0) || (nEndStep < 0)) {
                return false;
            }

            lock (this) {
                for (int i = 0; i < (nEndStep - nStartStep + 1); i++) {
                    for (int j = 0; j < ParamList.Count; j++) {
                        if (ParamList[j] == EnumCmnDataID.time) {
                            m_Setting.datalist[nStartStep + i].cmn.time = m_DefaultStepData[(byte)m_Setting.rng].cmn.time;                               // 0 時間
                        } else if (ParamList[j] == EnumCmnDataID.end_phase) {
                            m_Setting.datalist[nStartStep + i].cmn.end_phase = m_DefaultStepData[(byte)m_Setting.rng].cmn.end_phase;                     // 1 終了位相
                        } else if (ParamList[j] == EnumCmnDataID.end_phase_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.end_phase_enable = m_DefaultStepData[(byte)m_Setting.rng].cmn.end_phase_enable;       // 2 終了位相有効
                        } else if (ParamList[j] == EnumCmnDataID.terminate) {
                            m_Setting.datalist[nStartStep + i].cmn.step_mode = m_DefaultStepData[(byte)m_Setting.rng].cmn.step_mode;                     // 3 STEP終了処理
                        } else if (ParamList[j] == EnumCmnDataID.jump_step) {
                            m_Setting.datalist[nStartStep + i].cmn.jump_step = m_DefaultStepData[(byte)m_Setting.rng].cmn.jump_step;                     // 4 Jumpステップ
                        } else if (ParamList[j] == EnumCmnDataID.jump_step_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.jump_step_enable = m_DefaultStepData[(byte)m_Setting.rng].cmn.jump_step_enable;       // 5 Jump有効
                        } else if (ParamList[j] == EnumCmnDataID.jump_num) {
                            m_Setting.datalist[nStartStep + i].cmn.jump_num = m_DefaultStepData[(byte)m_Setting.rng].cmn.jump_num;                       // 6 Cycle回数
                        } else if (ParamList[j] == EnumCmnDataID.branch0_jump) {
                            m_Setting.datalist[nStartStep + i].cmn.branch0_jump = m_DefaultStepData[(byte)m_Setting.rng].cmn.branch0_jump;               // 7 分岐Step1
                        } else if (ParamList[j] == EnumCmnDataID.branch0_jump_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.branch0_jump_enable = m_DefaultStepData[(byte)m_Setting.rng].cmn.branch0_jump_enable; // 8 分岐Step1有効
                        } else if (ParamList[j] == EnumCmnDataID.branch1_jump) {
                            m_Setting.datalist[nStartStep + i].cmn.branch1_jump = m_DefaultStepData[(byte)m_Setting.rng].cmn.branch1_jump;               // 9 分岐Step2
                        } else if (ParamList[j] == EnumCmnDataID.branch1_jump_enable) {
                            m_Setting.datalist[nStartStep + i].cmn.branch1_jump_enable = m_DefaultStepData[(byte)m_Setting.rng].cmn.branch1_jump_enable; //10 分岐Step2有効
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>  電圧波出力入力内容をクリア </summary>
        /// <param name="nStartStep">対象クリア開始ステップ</param>
        /// <param name="nEndStep">対象クリア終了ステップ</param>
        /// <returns>処理結果</returns>
        public bool GridAreaClear(int nStartStep, int nEndStep, List<EnumAreaDataID> ParamList) {
            if ((nStartStep > nEndStep) || (nStartStep < 0) || (nEndStep < 0)) {
                return false;
            }

            lock (this) {
                for (int i = 0; i < (nEndStep - nStartStep + 1); i++) {
                    for (int j = 0; j < ParamList.Count; j++) {
                        if (ParamList[j] == EnumAreaDataID.freq) {
                            m_Setting.datalist[nStartStep + i].area.freq = m_DefaultStepData[(byte)m_Setting.rng].area.freq;                         // 0 周波数
                        } else if (ParamList[j] == EnumAreaDataID.freq_mode) {
                            m_Setting.datalist[nStartStep + i].area.freq_mode = m_DefaultStepData[(byte)m_Setting.rng].area.freq_mode;                    // 1 周波数コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.offset) {
                            m_Setting.datalist[nStartStep + i].area.offset = m_DefaultStepData[(byte)m_Setting.rng].area.offset;                         // 5 直流電圧
                        } else if (ParamList[j] == EnumAreaDataID.offset_mode) {
                            m_Setting.datalist[nStartStep + i].area.offset_mode = m_DefaultStepData[(byte)m_Setting.rng].area.offset_mode;                // 6 オフセット設定モード
                        } else if (ParamList[j] == EnumAreaDataID.volt) {
                            // Clearing voltage resets both stored voltage fields, because which
                            // one applies depends on the step's wave.
                            m_Setting.datalist[nStartStep + i].area.volt_vrms = m_DefaultStepData[(byte)m_Setting.rng].area.volt_vrms;           // 2 出力設定値
                            m_Setting.datalist[nStartStep + i].area.volt_vpp = m_DefaultStepData[(byte)m_Setting.rng].area.volt_vpp;             // 3 出力設定値
                        } else if (ParamList[j] == EnumAreaDataID.volt_mode) {
                            m_Setting.datalist[nStartStep + i].area.volt_mode = m_DefaultStepData[(byte)m_Setting.rng].area.volt_mode;                    // 4 交流電圧コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.wave) {
                            m_Setting.datalist[nStartStep + i].area.wave = m_DefaultStepData[(byte)m_Setting.rng].area.wave;                             // 7 波形
                        } else if (ParamList[j] == EnumAreaDataID.wave_mode) {
                            m_Setting.datalist[nStartStep + i].area.wave_mode = m_DefaultStepData[(byte)m_Setting.rng].area.wave_mode;                    // 8 波形コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.start_phase) {
                            m_Setting.datalist[nStartStep + i].area.start_phase = m_DefaultStepData[(byte)m_Setting.rng].area.start_phase;               // 9 開始位相
                        } else if (ParamList[j] == EnumAreaDataID.start_phase_mode) {
                            m_Setting.datalist[nStartStep + i].area.start_phase_mode = m_DefaultStepData[(byte)m_Setting.rng].area.start_phase_mode;      // A 開始位相コマンドモード
                        } else if (ParamList[j] == EnumAreaDataID.sync) {
                            m_Setting.datalist[nStartStep + i].area.sync = m_DefaultStepData[(byte)m_Setting.rng].area.sync;                             // B 同期パルス
                        } else if (ParamList[j] == EnumAreaDataID.sync_mode) {
                            m_Setting.datalist[nStartStep + i].area.sync_mode = m_DefaultStepData[(byte)m_Setting.rng].area.sync_mode;                    // C 同期パルスコマンドモード
                        }
                    }
                }
            }
            return true;
        }




        /// <summary>
        /// Returns early when the stored model text already equals the enum name; otherwise it
        /// records that name and lets the table switch its data to that model.
        /// </summary>
        public void ChangeModelDataType(DataCommon.EnumModel mt) {
            if (m_Setting.model == mt.ToString()) return;

            m_Setting.model = mt.ToString();
            m_Table.ChangeModelDataType(mt);
        }

        /// <summary>
        /// Changing mode or range leaves the steps untouched; their stored numbers are later
        /// checked and formatted against the table rows of the new range.
        /// </summary>
        public EnumMode Mode {
            get {
                EnumMode val;
                lock (this) {
                    val = m_Setting.mode;
                }
                return val;
            }
            set {
                lock (this) {
                    m_Setting.mode = value;
                }
            }
        }
        public EnumRange Range {
            get {
                EnumRange val;
                lock (this) {
                    val = m_Setting.rng;
                }
                return val;
            }
            set {
                lock (this) {
                    m_Setting.rng = value;
                }
            }
        }
        /// <summary>
        /// Returns -1 for a missing list, so callers can tell it apart from an empty one.
        /// </summary>
        public int StepDataCount {
            get {
                int num;
                lock (this) {
                    if (m_Setting.datalist == null) {
                        num = -1;
                    } else {
                        num = m_Setting.datalist.Count;
                    }
                }
                return num;
            }
        }

        /// <summary>
        /// True only when at least one step exists and the last step's step_mode is Stop; an empty
        /// list gives false.
        /// </summary>
        public bool CheckLastStepTerminal() {
            lock (this) {
                int step = m_Setting.datalist.Count - 1;
                if (step < 0) return false;
                if (m_Setting.datalist[step].cmn.step_mode != EnumSeqStepMode.Stop) return false;
            }
            return true;

        }

        /// <summary>
        /// Reads the field as an integer, with booleans as 1 or 0 and step_mode as its enum value,
        /// then formats it with the digit count the table gives for this range and field. A bad
        /// step index yields "*step_err" and an id with no branch "*id_err", so callers comparing
        /// the text can meet these markers.
        /// </summary>
        public void GetStepCommonData(int step, EnumCmnDataID id, out string @get) {
            lock (this) {
                @get = "";
                if (step < 0 || step >= m_Setting.datalist.Count) {
                    @get = "*step_err";
                    return;
                }

                int val = -1;
                if (id == EnumCmnDataID.time) {
                    val = m_Setting.datalist[step].cmn.time;
                } else if (id == EnumCmnDataID.end_phase) {
                    val = m_Setting.datalist[step].cmn.end_phase;
                } else if (id == EnumCmnDataID.end_phase_enable) {
                    val = m_Setting.datalist[step].cmn.end_phase_enable ? 1 : 0;
                } else if (id == EnumCmnDataID.terminate) {
                    val = (int)m_Setting.datalist[step].cmn.step_mode;
                } else if (id == EnumCmnDataID.jump_step) {
                    val = m_Setting.datalist[step].cmn.jump_step;
                } else if (id == EnumCmnDataID.jump_step_enable) {
                    val = m_Setting.datalist[step].cmn.jump_step_enable ? 1 : 0;
                } else if (id == EnumCmnDataID.jump_num) {
                    val = m_Setting.datalist[step].cmn.jump_num;
                } else if (id == EnumCmnDataID.branch0_jump) {
                    val = m_Setting.datalist[step].cmn.branch0_jump;
                } else if (id == EnumCmnDataID.branch0_jump_enable) {
                    val = m_Setting.datalist[step].cmn.branch0_jump_enable ? 1 : 0;
                } else if (id == EnumCmnDataID.branch1_jump) {
                    val = m_Setting.datalist[step].cmn.branch1_jump;
                } else if (id == EnumCmnDataID.branch1_jump_enable) {
                    val = m_Setting.datalist[step].cmn.branch1_jump_enable ? 1 : 0;
                } else {
                    @get = "*id_err";
                    return;
                }

                // The table is indexed first by the range value and then by the field id, so both
                // enums' values act directly as array indexes.
                Tool.DataToString(out get, val, m_Table.cmn_rng[(byte)m_Setting.rng][(byte)id].digits);
            }
        }

        /// <summary>
        /// Interactive entry point: locks, edits m_Setting, and lets the range checker and the jump
        /// target check show their message boxes on the parent form.
        /// </summary>
        public bool SetStepCommonData(int step, EnumCmnDataID id, String @set) {
            lock (this) {
                return SetStepCommonData(step, id, set, true, ref m_Setting);
            }
        }

        /// <summary>
        /// Shared by interactive edits and the import; the setting is passed by ref so the import
        /// can fill a new object that is not yet m_Setting. Returns false for a bad step index, a
        /// value the range table rejects or an id with no branch, leaving the field unchanged.
        /// </summary>
        protected bool SetStepCommonData(int step, EnumCmnDataID id, String @set, bool disperr, ref tagDataSetting setting) {
            if (step < 0 || step >= setting.datalist.Count) return false;

            int val = 0;

            // 設定値の範囲チェック
            tagDataRange r = m_Table.cmn_rng[(byte)setting.rng][(byte)id];
            // With disperr false a null owner is passed, so the checker runs without the parent
            // form; on success val holds the parsed integer that is stored below.
            if (!DataRangeChecker.Check(disperr ? m_frmParent : null, set, ref r, out val)) {
                return false;
            }

            // 他ステップの存在チェック
            if (id == EnumCmnDataID.jump_step || id == EnumCmnDataID.branch0_jump || id == EnumCmnDataID.branch1_jump) {
                // Jump and branch targets larger than the step count are refused, but only when
                // disperr is true, and the count compared is that of m_Setting.
                if (disperr && val > m_Setting.datalist.Count) {
                    UserMessage.UserMessageBox(m_frmParent, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.Msg_OverJumptoSetting, CS_APS.src._12.UI_Sequence.FormSequence.FormSequence_Res.MsgTitle_OverJumptoSetting);
                    return false;
                }
            }

            // 以下、代入して終了
            if (id == EnumCmnDataID.time)                   // 0 時間
                setting.datalist[step].cmn.time = val;
            else if (id == EnumCmnDataID.end_phase)         // 1 終了位相
                setting.datalist[step].cmn.end_phase = val;
            else if (id == EnumCmnDataID.end_phase_enable)  // 2 終了位相有効
                setting.datalist[step].cmn.end_phase_enable = val != 0 ? true : false;
            else if (id == EnumCmnDataID.terminate)         // 3 Terminate
                setting.datalist[step].cmn.step_mode = (EnumSeqStepMode)val;
            else if (id == EnumCmnDataID.jump_step)         // 4 Jumpステップ
                setting.datalist[step].cmn.jump_step = val;
            else if (id == EnumCmnDataID.jump_step_enable)  // 5 Jumpステップ有効
                setting.datalist[step].cmn.jump_step_enable = val != 0 ? true : false;
            else if (id == EnumCmnDataID.jump_num)          // 6 Cycle回数
                setting.datalist[step].cmn.jump_num = val;
            else if (id == EnumCmnDataID.branch0_jump)      // 7 分岐ステップ1
                setting.datalist[step].cmn.branch0_jump = val;
            else if (id == EnumCmnDataID.branch0_jump_enable)// 8 分岐ステップ1有効
                setting.datalist[step].cmn.branch0_jump_enable = val != 0 ? true : false;
            else if (id == EnumCmnDataID.branch1_jump)      // 9 分岐ステップ2
                setting.datalist[step].cmn.branch1_jump = val;
            else if (id == EnumCmnDataID.branch1_jump_enable)//10 分岐ステップ2有効
                setting.datalist[step].cmn.branch1_jump_enable = val != 0 ? true : false;
            else return false;

            return true;
        }

        /// <summary>
        /// Same scheme as GetStepCommonData, except that the volt id is first resolved to volt_vrms
        /// for Sin or Squ waves and to volt_vpp otherwise, so the digits come from that field's
        /// table row; a bad step index yields "*step_phase_err".
        /// </summary>
        public void GetStepAreaData(int step, EnumAreaDataID id, out string @get) {
            lock (this) {
                @get = "";
                if (step < 0 || step >= m_Setting.datalist.Count) {
                    @get = "*step_phase_err";
                    return;
                }

                // 電圧波形特有
                if (id == EnumAreaDataID.volt) {
                    if ((m_Setting.datalist[step].area.wave == EnumWaveType.Sin) || (m_Setting.datalist[step].area.wave == EnumWaveType.Squ)) {
                        id = EnumAreaDataID.volt_vrms;
                    } else {
                        id = EnumAreaDataID.volt_vpp;
                    }
                }

                int val = -1;
                if (id == EnumAreaDataID.freq) {
                    val = m_Setting.datalist[step].area.freq;
                } else if (id == EnumAreaDataID.freq_mode) {
                    val = (int)m_Setting.datalist[step].area.freq_mode;
                } else if (id == EnumAreaDataID.volt_vrms) {
                    val = m_Setting.datalist[step].area.volt_vrms;
                } else if (id == EnumAreaDataID.volt_vpp) {
                    val = m_Setting.datalist[step].area.volt_vpp;
                } else if (id == EnumAreaDataID.volt_mode) {
                    val = (int)m_Setting.datalist[step].area.volt_mode;
                } else if (id == EnumAreaDataID.offset) {
                    val = m_Setting.datalist[step].area.offset;
                } else if (id == EnumAreaDataID.offset_mode) {
                    val = (int)m_Setting.datalist[step].area.offset_mode;
                } else if (id == EnumAreaDataID.wave) {
                    val = (int)m_Setting.datalist[step].area.wave;
                } else if (id == EnumAreaDataID.wave_mode) {
                    val = (int)m_Setting.datalist[step].area.wave_mode;
                } else if (id == EnumAreaDataID.start_phase) {
                    val = m_Setting.datalist[step].area.start_phase;
                } else if (id == EnumAreaDataID.start_phase_mode) {
                    val = (int)m_Setting.datalist[step].area.start_phase_mode;
                } else if (id == EnumAreaDataID.sync) {
                    val = (int)m_Setting.datalist[step].area.sync;
                } else if (id == EnumAreaDataID.sync_mode) {
                    val = (int)m_Setting.datalist[step].area.sync_mode;
                } else {
                    @get = "*id_err";
                    return;
                }

                Tool.DataToString(out get, val, m_Table.area_rng[(byte)m_Setting.rng][(byte)id].digits);
            }
        }

        /// <summary>
        /// Interactive entry point for area fields: locks, edits m_Setting, and lets the range
        /// checker show its message box.
        /// </summary>
        public bool SetStepAreaData(int step, EnumAreaDataID id, String @set) {
            lock (this) {
                return SetStepAreaData(step, id, set, true, ref m_Setting);
            }
        }

        /// <summary>
        /// The volt id resolves by the step's current wave before the range check, so the entered
        /// text is checked against the vrms or vpp limits. Example: with a Sin wave, setting volt
        /// stores into volt_vrms and leaves volt_vpp as it was.
        /// </summary>
        protected bool SetStepAreaData(int step, EnumAreaDataID id, String @set, bool disperr, ref tagDataSetting setting) {
            if (step < 0 || step >= setting.datalist.Count) return false;

            // 電圧波形特有
            if (id == EnumAreaDataID.volt) {
                if ((setting.datalist[step].area.wave == EnumWaveType.Sin) || (setting.datalist[step].area.wave == EnumWaveType.Squ)) {
                    id = EnumAreaDataID.volt_vrms;
                } else {
                    id = EnumAreaDataID.volt_vpp;
                }
            }

            int val = 0;
            // 設定値の範囲チェック
            tagDataRange r = m_Table.area_rng[(byte)setting.rng][(byte)id];
            if (!DataRangeChecker.Check(disperr ? m_frmParent : null, set, ref r, out val)) {
                return false;
            }

            if (id == EnumAreaDataID.freq)                  // 0 周波数
                setting.datalist[step].area.freq = val;
            else if (id == EnumAreaDataID.freq_mode)        // 1 周波数設定モード
                setting.datalist[step].area.freq_mode = (EnumSeqCtrlMode)val;
            else if (id == EnumAreaDataID.volt_vrms)        // 2 交流電圧
                setting.datalist[step].area.volt_vrms = val;
            else if (id == EnumAreaDataID.volt_vpp)         // 3 交流電圧
                setting.datalist[step].area.volt_vpp = val;
            else if (id == EnumAreaDataID.volt_mode)        // 4 交流電圧設定モード
                setting.datalist[step].area.volt_mode = (EnumSeqCtrlMode)val;
            else if (id == EnumAreaDataID.offset)           // 5 直流電圧
                setting.datalist[step].area.offset = val;
            else if (id == EnumAreaDataID.offset_mode)      // 6 直流電圧設定モード
                setting.datalist[step].area.offset_mode = (EnumSeqCtrlMode)val;
            else if (id == EnumAreaDataID.wave)             // 7 波形
                setting.datalist[step].area.wave = (EnumWaveType)val;
            else if (id == EnumAreaDataID.wave_mode)        // 8 波形設定モード
                setting.datalist[step].area.wave_mode = (EnumSeqCtrlMode)val;
            else if (id == EnumAreaDataID.start_phase)      // 9 開始位相
                setting.datalist[step].area.start_phase = val;
            else if (id == EnumAreaDataID.start_phase_mode) // A 開始位相設定モード
                setting.datalist[step].area.start_phase_mode = (EnumSeqCtrlMode)val;
            else if (id == EnumAreaDataID.sync)             // B 同期パルス
                setting.datalist[step].area.sync = (EnumSepSyncOutpMode)val;
            else if (id == EnumAreaDataID.sync_mode)        // C 同期パルス設定モード
                setting.datalist[step].area.sync_mode = (EnumSeqCtrlMode)val;
            else return false;

            return true;
        }

        /// <summary>
        /// 設定された値が設定範囲内かどうかのチェック
        /// </summary>
        /// <returns>チェック結果</returns>
        public bool CheckAllSettingData() {
            // 設定値の範囲チェック
            bool isTrue = true;
            // Re-checks every stored value by formatting it as the getters do and parsing it again
            // with no message box, so values left out of range after a range or table change are
            // caught. Results are ANDed, so one failure makes the result false while the loop
            // still visits every field.
            string setstr = "";
            // シーケンスステップの数だけ回収する
            lock (this) {
                for (int i = 0; i < m_Setting.datalist.Count; i++) {
                    // 共通データ部
                    GetStepCommonData(i, EnumCmnDataID.time, out setstr);
                    tagDataRange r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.time];
                    int val;
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepCommonData(i, EnumCmnDataID.end_phase, out setstr);
                    r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.end_phase];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepCommonData(i, EnumCmnDataID.end_phase_enable, out setstr);
                    r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.end_phase_enable];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepCommonData(i, EnumCmnDataID.terminate, out setstr);
                    r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.terminate];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepCommonData(i, EnumCmnDataID.jump_step, out setstr);
                    r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.jump_step];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);
                    // val holds the number the checker parsed from the jump text; a target beyond
                    // the last step number fails even when the table range would allow it.
                    if (val > m_Setting.datalist.Count) {
                        isTrue = false;
                    }

                    GetStepCommonData(i, EnumCmnDataID.jump_num, out setstr);
                    r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.jump_num];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepCommonData(i, EnumCmnDataID.branch0_jump, out setstr);
                    r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.branch0_jump];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);
                    if (val > m_Setting.datalist.Count) {
                        isTrue = false;
                    }

                    GetStepCommonData(i, EnumCmnDataID.branch1_jump, out setstr);
                    r = m_Table.cmn_rng[(byte)m_Setting.rng][(int)EnumCmnDataID.branch1_jump];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);
                    if (val > m_Setting.datalist.Count) {
                        isTrue = false;
                    }

                    // 区間データ部
                    GetStepAreaData(i, EnumAreaDataID.freq, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.freq];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.freq_mode, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.freq_mode];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.offset, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.offset];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.offset_mode, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.offset_mode];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    // Both voltage fields are checked on every step, not only the one the wave
                    // selects.
                    GetStepAreaData(i, EnumAreaDataID.volt_vrms, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.volt_vrms];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.volt_vpp, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.volt_vpp];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.volt_mode, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.volt_mode];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.wave, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.wave];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.wave_mode, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.wave_mode];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.start_phase, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.start_phase];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.start_phase_mode, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.start_phase_mode];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.sync, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.sync];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);

                    GetStepAreaData(i, EnumAreaDataID.sync_mode, out setstr);
                    r = m_Table.area_rng[(byte)m_Setting.rng][(int)EnumAreaDataID.sync_mode];
                    isTrue &= DataRangeChecker.Check(null, setstr, ref r, out val);
                }

                // An empty sequence fails, and the last step's terminate value, in formatted text,
                // must be exactly "1".
                if (m_Setting.datalist.Count < 1) {
                    isTrue = false;
                } else {
                    GetStepCommonData(m_Setting.datalist.Count - 1, EnumCmnDataID.terminate, out setstr);
                    if (setstr != "1") isTrue = false;
                }
            }
            return isTrue;
        }

        /// <summary>
        /// シーケンスの波形出力設定モードがTimeのときは無効になる設定値かどうか
        /// </summary>
        /// <param name="id">入力チェック対象の設定アイテム</param>
        /// <returns>無効かどうか</returns>
        public bool GetDataEnableArea(EnumAreaDataID id) {
            // Returns true when the field applies in the current mode: frequency only in AC_INT,
            // AC_ADD, ACDC_INT and ACDC_ADD; offset only in ACDC_INT, ACDC_ADD and ACDC_SYNC;
            // voltage and start phase in every mode except AC_EXT and ACDC_EXT; any other field
            // always.
            bool result = false;
            lock (this) {
                if (id == EnumAreaDataID.freq) {
                    if (m_Setting.mode == EnumMode.AC_INT || m_Setting.mode == EnumMode.AC_ADD || m_Setting.mode == EnumMode.ACDC_INT || m_Setting.mode == EnumMode.ACDC_ADD) {
                        result = true;
                    } else {
                        result = false;
                    }
                } else if (id == EnumAreaDataID.offset) {
                    if (m_Setting.mode == EnumMode.ACDC_INT || m_Setting.mode == EnumMode.ACDC_ADD || m_Setting.mode == EnumMode.ACDC_SYNC) {
                        result = true;
                    } else {
                        result = false;
                    }
                } else if (id == EnumAreaDataID.volt) {
                    if (m_Setting.mode == EnumMode.AC_EXT || m_Setting.mode == EnumMode.ACDC_EXT) {
                        result = false;
                    } else {
                        result = true;
                    }
                } else if (id == EnumAreaDataID.start_phase) {
                    if (m_Setting.mode == EnumMode.AC_EXT || m_Setting.mode == EnumMode.ACDC_EXT) {
                        result = false;
                    } else {
                        result = true;
                    }
                } else {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds command text from the table's command string for the type, adding values from the
        /// step at m_SelStep where needed. For the two step parameter types m_SelStep must be a
        /// valid index, since the list is also indexed directly. A type with no branch gets an
        /// empty string.
        /// </summary>
        public String GetSeqCommand(EnumSeqPrmCmd type) {
            lock (this) {
                // Mode and Range send the command word, a space, and the parameter text for the
                // current enum value.
                if (type == EnumSeqPrmCmd.Mode) {
                    // モード
                    return string.Format("{0} {1}", m_Table.command[(byte)type], EnumTextMgr.GetCmdPrmText(m_Setting.mode));
                } else if (type == EnumSeqPrmCmd.Range) {
                    // レンジ変更
                    return string.Format("{0} {1}", m_Table.command[(byte)type], EnumTextMgr.GetCmdPrmText(m_Setting.rng));
                } else if (type == EnumSeqPrmCmd.CommonParam) {
                    // 時間区間共通データ
                    String val;
                    // The prefix is followed directly by the time value, with no separator, then
                    // seven comma-separated fields in fixed order.
                    String strCmd = m_Table.command[(byte)type];

                    GetStepCommonData(m_SelStep, EnumCmnDataID.time, out val);
                    // In seconds display the formatted time is parsed, multiplied by 1000 and
                    // written with one decimal. Example: "0.25" becomes "250.0". If the text does
                    // not parse, TryParse leaves 0 and "0.0" is sent.
                    if (m_TimeUnit == EnumTimeUnit.Second) {
                        // 単位変換して小数点付きの文字列にする
                        double sec = 0.1;
                        double.TryParse(val, out sec);
                        sec = sec * 1000.0;
                        val = sec.ToString("0.0");
                    }
                    strCmd = strCmd + val;

                    val = m_Setting.datalist[m_SelStep].cmn.end_phase_enable ? ",1" : ",0";
                    strCmd = strCmd + val;

                    GetStepCommonData(m_SelStep, EnumCmnDataID.end_phase, out val);
                    strCmd = strCmd + string.Format(",{0}", val);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].cmn.step_mode);
                    // A disabled jump or branch is sent as 0 even when a target number is stored.
                    if (m_Setting.datalist[m_SelStep].cmn.jump_step_enable) {
                        GetStepCommonData(m_SelStep, EnumCmnDataID.jump_step, out val);
                        strCmd = strCmd + string.Format(",{0}", val);
                    } else {
                        strCmd = strCmd + ",0";
                    }

                    GetStepCommonData(m_SelStep, EnumCmnDataID.jump_num, out val);
                    strCmd = strCmd + string.Format(",{0}", val);

                    if (m_Setting.datalist[m_SelStep].cmn.branch0_jump_enable) {
                        GetStepCommonData(m_SelStep, EnumCmnDataID.branch0_jump, out val);
                        strCmd = strCmd + string.Format(",{0}", val);
                    } else {
                        strCmd = strCmd + ",0";
                    }

                    if (m_Setting.datalist[m_SelStep].cmn.branch1_jump_enable) {
                        GetStepCommonData(m_SelStep, EnumCmnDataID.branch1_jump, out val);
                        strCmd = strCmd + string.Format(",{0}", val);
                    } else {
                        strCmd = strCmd + ",0";
                    }

                    return strCmd;
                } else if (type == EnumSeqPrmCmd.StepParam) {
                    // 区間データ
                    String val;
                    // Field order: offset, offset mode, voltage (vrms or vpp by wave), voltage
                    // mode, frequency, frequency mode, wave, wave mode, start phase, start phase
                    // mode, sync, sync mode. Mode and enum fields go out as integer values; the
                    // others use the table's digit formatting.
                    String strCmd = m_Table.command[(byte)type];

                    GetStepAreaData(m_SelStep, EnumAreaDataID.offset, out val);
                    strCmd = strCmd + val;

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.offset_mode);

                    GetStepAreaData(m_SelStep, EnumAreaDataID.volt, out val);
                    strCmd = strCmd + string.Format(",{0}", val);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.volt_mode);

                    GetStepAreaData(m_SelStep, EnumAreaDataID.freq, out val);
                    strCmd = strCmd + string.Format(",{0}", val);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.freq_mode);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.wave);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.wave_mode);

                    GetStepAreaData(m_SelStep, EnumAreaDataID.start_phase, out val);
                    strCmd = strCmd + string.Format(",{0}", val);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.start_phase_mode);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.sync);

                    strCmd = strCmd + string.Format(",{0}", (int)m_Setting.datalist[m_SelStep].area.sync_mode);

                    return strCmd;
                } else if (type == EnumSeqPrmCmd.SeqStep) {
                    // ステップNo
                    return string.Format("{0} {1}", m_Table.command[(byte)type], m_SelStep + 1);
                } else if (type == EnumSeqPrmCmd.RunStep) {
                    // Run時にステップ表示だけ変更する
                    return m_Table.command[(byte)type];
                } else if (type == EnumSeqPrmCmd.TimeUnit || type == EnumSeqPrmCmd.Function || type == EnumSeqPrmCmd.MeasMode
               || type == EnumSeqPrmCmd.RunStart || type == EnumSeqPrmCmd.RunStop || type == EnumSeqPrmCmd.RunHold || type == EnumSeqPrmCmd.RunBranch1 || type == EnumSeqPrmCmd.RunBranch2) {
                    // 即行系コマンド
                    return m_Table.command[(byte)type];
                }
            }
            // Reached only for a type that no branch above handles.
            return "";
        }

        /// <summary>
        /// 「時間単位」の状態を取得・設定
        /// </summary>
        public EnumTimeUnit TimeUnit {
            get {
                EnumTimeUnit val;
                lock (this) {
                    val = m_TimeUnit;
                }
                return val;
            }
            set {
                lock (this) {
                    m_TimeUnit = value;
                }
            }
        }


        /// <summary> 現ステップを取得・設定 </summary>
        public int SelStep {
            get {
                int val;
                lock (this) {
                    val = m_SelStep;
                }
                return val;
            }
            // No range check: any integer is stored, and members that index the step list by it
            // rely on it being inside the list.
            set {
                lock (this) {
                    m_SelStep = value;
                }
            }
        }
        /// <summary>
        /// -1 after a clear and on each start or stop of a run, until a timed update records the
        /// running step.
        /// </summary>
        public int RunStep {
            get {
                int val;
                lock (this) {
                    val = m_RunStep;
                }
                return val;
            }
        }
        /// <summary>現ステップの設定時間を取得</summary>
        public long RunStepTargetTick {
            get {
                long val;
                lock (this) {
                    val = m_RunStepTargetTick;
                }
                return val;
            }
        }
        /// <summary>現ステップの経過時間を取得</summary>
        public long RunStepElapTick {
            // Time since the running step began, wrapped against the target; it is reset by a step
            // change and by Hold to Run.
            get {
                long val;
                lock (this) {
                    val = m_RunStepElapTick;
                }
                return val;
            }
        }
        /// <summary>総合計経過時間を取得</summary>
        public long RunTotalElapTick {
            get {
                long val;
                lock (this) {
                    val = m_RunTotalElapTick;
                }
                return val;
            }
        }

        /// <summary>
        /// Rebuilds one default step per range from the table's default values; called from the
        /// constructor and after a table loads, and read by AddStepData, InsertStepData and the
        /// grid clears. The loop index addresses both the array and the table, so EnumRange values
        /// are taken to run from 0 to n-1.
        /// </summary>
        public void InitTableData() {
            lock (this) {

                for (int i = 0; i < Enum.GetValues(typeof(EnumRange)).Length; i++) {
                    // 共通データ
                    m_DefaultStepData[i] = new tagStepData();
                    m_DefaultStepData[i].cmn.time = m_Table.cmn_rng[i][(int)EnumCmnDataID.time].deflt;
                    m_DefaultStepData[i].cmn.end_phase = m_Table.cmn_rng[i][(int)EnumCmnDataID.end_phase].deflt;
                    // Boolean defaults are true when the table default is nonzero.
                    if (m_Table.cmn_rng[i][(int)EnumCmnDataID.end_phase_enable].deflt == 0)
                        m_DefaultStepData[i].cmn.end_phase_enable = false;
                    else
                        m_DefaultStepData[i].cmn.end_phase_enable = true;
                    m_DefaultStepData[i].cmn.step_mode = (EnumSeqStepMode)m_Table.cmn_rng[i][(int)EnumCmnDataID.terminate].deflt;
                    m_DefaultStepData[i].cmn.jump_step = m_Table.cmn_rng[i][(int)EnumCmnDataID.jump_step].deflt;
                    if (m_Table.cmn_rng[i][(int)EnumCmnDataID.jump_step_enable].deflt == 0)
                        m_DefaultStepData[i].cmn.jump_step_enable = false;
                    else
                        m_DefaultStepData[i].cmn.jump_step_enable = true;
                    m_DefaultStepData[i].cmn.jump_num = m_Table.cmn_rng[i][(int)EnumCmnDataID.jump_num].deflt;
                    m_DefaultStepData[i].cmn.branch0_jump = m_Table.cmn_rng[i][(int)EnumCmnDataID.branch0_jump].deflt;
                    // Branch enables are not read from their own table rows but derived from
                    // whether the default target is nonzero, unlike the jump enable above.
                    m_DefaultStepData[i].cmn.branch0_jump_enable = ((m_DefaultStepData[i].cmn.branch0_jump == 0) ? false : true);
                    m_DefaultStepData[i].cmn.branch1_jump = m_Table.cmn_rng[i][(int)EnumCmnDataID.branch1_jump].deflt;
                    m_DefaultStepData[i].cmn.branch1_jump_enable = ((m_DefaultStepData[i].cmn.branch1_jump == 0) ? false : true);

                    // 区間データ
                    m_DefaultStepData[i].area.freq = m_Table.area_rng[i][(int)EnumAreaDataID.freq].deflt;
                    m_DefaultStepData[i].area.freq_mode = (EnumSeqCtrlMode)m_Table.area_rng[i][(int)EnumAreaDataID.freq_mode].deflt;
                    m_DefaultStepData[i].area.offset = m_Table.area_rng[i][(int)EnumAreaDataID.offset].deflt;
                    m_DefaultStepData[i].area.offset_mode = (EnumSeqCtrlMode)m_Table.area_rng[i][(int)EnumAreaDataID.offset_mode].deflt;
                    m_DefaultStepData[i].area.volt_vrms = m_Table.area_rng[i][(int)EnumAreaDataID.volt_vrms].deflt;
                    m_DefaultStepData[i].area.volt_vpp = m_Table.area_rng[i][(int)EnumAreaDataID.volt_vpp].deflt;
                    m_DefaultStepData[i].area.volt_mode = (EnumSeqCtrlMode)m_Table.area_rng[i][(int)EnumAreaDataID.volt_mode].deflt;
                    m_DefaultStepData[i].area.wave = (EnumWaveType)m_Table.area_rng[i][(int)EnumAreaDataID.wave].deflt;
                    m_DefaultStepData[i].area.wave_mode = (EnumSeqCtrlMode)m_Table.area_rng[i][(int)EnumAreaDataID.wave_mode].deflt;
                    m_DefaultStepData[i].area.start_phase = m_Table.area_rng[i][(int)EnumAreaDataID.start_phase].deflt;
                    m_DefaultStepData[i].area.start_phase_mode = (EnumSeqCtrlMode)m_Table.area_rng[i][(int)EnumAreaDataID.start_phase_mode].deflt;
                    m_DefaultStepData[i].area.sync = (EnumSepSyncOutpMode)m_Table.area_rng[i][(int)EnumAreaDataID.sync].deflt;
                    m_DefaultStepData[i].area.sync_mode = (EnumSeqCtrlMode)m_Table.area_rng[i][(int)EnumAreaDataID.sync_mode].deflt;
                }
            }
        }

        /// <summary>
        /// Called repeatedly with the running step index and a tick count. It reads the run and
        /// hold bits from the common data, updates the run timers and posts m_SeqRunUpdateEvent to
        /// the parent form with BeginInvoke, so the handler does not run inside this call. Hold to
        /// Run zeroes the step timer and restarts timing from this tick; Run to Hold changes
        /// nothing at the transition itself, and that call is still timed.
        /// </summary>
        public void UpdateSequenceRunState(int nStep, long Tick) {
            EnumSeqOpeStatus CurSeqOpeStatus;
            lock (this) {
                // clear処理 注意：パケットが停止している場合も、シーケンス動作は終了させなければならない
                if (nStep < 0) {
                    m_RunStep = -1;
                    m_BackUpStatus = EnumSeqOpeStatus.Seq_Stop;
                    m_BackUpTick = 0;
                    m_RunStepTargetTick = 0;
                    m_RunStepElapTick = 0;
                    m_RunTotalElapTick = 0;
                    m_frmParent.BeginInvoke(m_SeqRunUpdateEvent);
                    return;
                }

                // シーケンスOpeBitの時、現在の動作状態を取得する。
                if (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Run) == true || m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold) == true) {
                    // Run wins when both bits are set; the inner Stop branch cannot be reached
                    // because the outer test already required one of the bits.
                    if (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Run) == true) {
                        CurSeqOpeStatus = EnumSeqOpeStatus.Seq_Run;
                    } else if (m_pCmnData.IsOpeStatus(EnumOpeStatusBit.Seq_Hold) == true) {
                        CurSeqOpeStatus = EnumSeqOpeStatus.Seq_Hold;
                    } else {
                        CurSeqOpeStatus = EnumSeqOpeStatus.Seq_Stop;
                    }

                } else { // シーケンスOpeBitのどちらでもない場合
                    CurSeqOpeStatus = EnumSeqOpeStatus.Seq_Stop;
                }

                // 動作状態の変更を検出 Seq_StopかSeq_Runか変更があったかどうか
                if (m_BackUpStatus != CurSeqOpeStatus) {
                    // Seq_Hold→Seq_Run
                    if (m_BackUpStatus == EnumSeqOpeStatus.Seq_Hold && CurSeqOpeStatus == EnumSeqOpeStatus.Seq_Run) {
                        // 経過時間リセット
                        m_RunStepElapTick = 0;
                        // 現在時間取得
                        m_BackUpTick = Tick;
                    }
                    // Seq_Run→Seq_Hold
                    else if (m_BackUpStatus == EnumSeqOpeStatus.Seq_Run && CurSeqOpeStatus == EnumSeqOpeStatus.Seq_Hold) {
                        // 何もしない
                    }
                    // Seq_Stop→Seq_Run
                    else if (m_BackUpStatus == EnumSeqOpeStatus.Seq_Stop && CurSeqOpeStatus == EnumSeqOpeStatus.Seq_Run) {
                        // Stop to Run resets all timers and marks no step as running; the tick
                        // stored here makes the next measured delta start from this call.
                        m_RunStep = -1; // 行番号消去！ 
                        // 各ステータス保存
                        m_BackUpStatus = EnumSeqOpeStatus.Seq_Run;
                        // 現在時間取得
                        m_BackUpTick = Tick;
                        // 現ステップ設定時間
                        m_RunStepTargetTick = 0;
                        // 現ステップ経過時間
                        m_RunStepElapTick = 0;
                        // トータル経過時間更新
                        m_RunTotalElapTick = 0;
                    }
                    // Seq_Run→Seq_Stop
                    else if (m_BackUpStatus == EnumSeqOpeStatus.Seq_Run && CurSeqOpeStatus == EnumSeqOpeStatus.Seq_Stop) {
                        // Run to Stop resets all timers and notifies at once, skipping the timing
                        // below.
                        m_RunStep = -1; // 行番号消去！ 
                        // 各ステータス保存
                        m_BackUpStatus = EnumSeqOpeStatus.Seq_Stop;
                        // 現在時間取得
                        m_BackUpTick = 0;
                        // 現ステップ設定時間
                        m_RunStepTargetTick = 0;
                        // 現ステップ経過時間
                        m_RunStepElapTick = 0;
                        // トータル経過時間更新
                        m_RunTotalElapTick = 0;
                        // 値通知
                        m_frmParent.BeginInvoke(m_SeqRunUpdateEvent);
                        return;
                    } else {
                        // Any other change, such as Stop to Hold or Hold to Stop, returns without
                        // recording the new status, so m_BackUpStatus keeps its old value.
                        return;
                    }
                } else {
                    // ステータスが変更ない　Seq_Runかつステータス変更がない
                    if (m_BackUpStatus != EnumSeqOpeStatus.Seq_Run) {
                        // Seq_Run以外は、処理終了
                        return;
                    }
                }

                // 現ステップStep切り替わり検出
                m_BackUpStatus = CurSeqOpeStatus;

                // 現在時間取得
                if (m_BackUpTick == 0) {
                    // A reference tick of 0 means none has been taken yet; that call only records
                    // the tick.
                    m_BackUpTick = Tick;
                    return;
                }

                // 経過時間取得 現在時刻 － 最終Run状態時間
                long Elaptick = Tick - m_BackUpTick;
                // The reference moves on every call, so deltas below UPDATE_TICK are added to the
                // total but never reach the step timer. Example: calls at ticks 1000 and 1050 add
                // 50 to the total and return; a following call at 1200 adds 150 and goes on.
                m_BackUpTick = Tick;

                // トータル経過時間更新
                m_RunTotalElapTick += Elaptick;

                // 設定更新周期に未達なら何もしない
                if (Elaptick < UPDATE_TICK) {
                    return;
                }

                // 現ステップの交替間経過時間の更新
                if (m_RunStep != nStep) {
                    // 現ステップ設定値取得
                    m_RunStepTargetTick = (long)(m_Setting.datalist[nStep].cmn.time * 10000.0);
                    // 現ステップ経過時間
                    m_RunStepElapTick = 0;
                    // On a new step the target becomes that step's time multiplied by 10000 and
                    // the step timer restarts at 0 without this call's delta. nStep must be a
                    // valid list index here, because the list is indexed by it directly.
                    m_RunStep = nStep;
                } else {
                    // 現ステップ経過時間
                    m_RunStepElapTick += Elaptick;
                    // 現ステップ経過時間の補正
                    if (m_RunStepElapTick > m_RunStepTargetTick) {
                        // Once the step timer passes the target it is wrapped by subtracting the
                        // target once. Example: target 1000, elapsed 950 plus 150 gives 1100,
                        // stored as 100.
                        m_RunStepElapTick = m_RunStepElapTick - m_RunStepTargetTick;
                    }
                }

                // 時間経過・ステップ交替を親フォームに通知
                m_frmParent.BeginInvoke(m_SeqRunUpdateEvent);
            }
            return;
        }
    }
}
