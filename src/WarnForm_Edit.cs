/*
 * Shows a dialog that creates a new warning rule or edits an existing one, then sends it out as an
 * add or modify request over a message client. On load the form connects and subscribes to
 * client-exit requests, fills its drop-down lists from global dictionaries and the sound files on
 * disk, and in Modify mode copies the given WarnInfo into the controls. Choosing a warning type
 * rebuilds the item and condition lists and preselects a matching sound. Saving validates the
 * controls, packs their values into pipe-delimited WarnInfo strings and broadcasts the request.
 * OperatorType and ModifyWarnInfo must be set before the form loads, because Load reads them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;

namespace MemberClient
{
    /// <summary>
    /// 预警信息编辑窗口
    /// </summary>
    public class WarnForm_Edit : Form
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        private EditFormOperatorType m_enOperatorType = EditFormOperatorType.Add;
        /// <summary>
        /// 要修改的预警数据
        /// </summary>
        private WarnInfo m_oModifyWarnInfo;

        /// <summary>
        /// Message client owned by this form: connected and subscribed in Load, disposed in
        /// FormClosing, and used in b_save_Click to broadcast the saved rule.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Identity of the message client, built in Load from the form's ToString text and its
        /// window handle.
        /// </summary>
        private String m_szIdentity;

        /// <summary>
        /// 操作类型
        /// </summary>
        public EditFormOperatorType OperatorType
        {
            // Read in Load, b_save_Click and GetDataFromUI; Add builds a fresh WarnInfo, Modify
            // works from a copy of ModifyWarnInfo.
            get { return m_enOperatorType; }
            set { m_enOperatorType = value; }
        }
        /// <summary>
        /// 要修改的预警信息
        /// </summary>
        public WarnInfo ModifyWarnInfo
        {
            // Only used in Modify mode; GetDataFromUI edits a Copy of it, so the object given by
            // the caller is not changed by saving.
            get { return m_oModifyWarnInfo; }
            set { m_oModifyWarnInfo = value; } 
        }

         /// <summary>
        /// 构造
        /// </summary>
        public WarnForm_Edit()
        {
            // Opacity starts at 0 from the designer, so the window stays invisible until the timer
            // started in Load fades it in.
            InitializeComponent();
        }

        #region 窗口事件处理
        /// <summary>
        /// 窗口加载
        /// </summary>
        private void WarnForm_Edit_Load(object sender, EventArgs e)
        {
            // Styles and icon are set before anything else is drawn.
            SetFormStyle();

            // Reading Handle here makes sure the window handle exists, so the identity is
            // different for each open window.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            // Handlers are attached before Connect so that no message arriving after the
            // connection is missed.
            m_oMessageClient.Connect(HSMessageServer.ServerSite);
            string Msg = "";
            // Uses the same sign format as b_save_Click; this is the only subscription, so
            // MsgResponse only needs to react to ClientExit requests.
            Msg = String.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageType.ClientExit, (int)enHSMessageType.REQUEST);
            m_oMessageClient.Subscibe(new Object[] { Msg });
            
            // InitControl must run before InitUIData: selecting index 0 in cb_type fires
            // cb_type_SelectedIndexChanged, which binds cb_content and cb_condition, and
            // InitUIData can only select values in lists that are already bound.
            InitControl();

            if (this.OperatorType == EditFormOperatorType.Modify)
            {
                InitUIData(this.ModifyWarnInfo);
            }

            // Starts the fade-in handled by timer_Tick.
            this.timer.Start();//动态构建窗口
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void WarnForm_Edit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disposing the client ends its subscription, so MsgResponse no longer receives
            // messages for this closed form.
            m_oMessageClient.Dispose();
        }

        /// <summary>
        /// 设置窗口自定义风格
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering on both the form and the main panel lowers flicker while the
            // opacity changes.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Panel.DoubleBuffered is a protected property, so it is set through reflection on the
            // instance.
            this.p_main.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this.p_main, true, null);
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        private void InitControl()
        {
            // Both key and value are the file name without its extension, so the list shows the
            // same text it stores; a name seen twice is added only once.
            Dictionary<String, String> soundDir = new Dictionary<string, string>();

            // No separator is inserted, so g_szDomainPath must already end with one for the folder
            // name to join correctly.
            String strSoundPath = String.Format("{0}warnsound", GlobalInfo.g_szDomainPath);
            if(Directory.Exists(strSoundPath))
            {
                String[] arrWaves = Directory.GetFiles(strSoundPath, "*.wav");
                foreach(String wave in arrWaves)
                {
                    String strKey = Path.GetFileNameWithoutExtension(wave);
                    if (!soundDir.ContainsKey(strKey))
                        soundDir.Add(strKey, strKey);
                }
            }

            // soundDir is never null here; the check only matters for the count, and with no wav
            // files the sound list stays unbound.
            if (soundDir != null && soundDir.Count > 0)
            {
                BindingSource source = new BindingSource();
                source.DataSource = soundDir;
                this.cb_sound.DataSource = source;
                this.cb_sound.DisplayMember = "Value";
                this.cb_sound.ValueMember = "Key";
                this.cb_sound.SelectedIndex = 0;
            }
            else
            {
                this.cb_sound.DataSource = null;
            }

            // Setting SelectedIndex to 0 on this list fires cb_type_SelectedIndexChanged, which
            // fills the item and condition lists for the first type.
            if (GlobalInfo.g_dirWarnType != null && GlobalInfo.g_dirWarnType.Count > 0)
            {
                BindingSource source = new BindingSource();
                source.DataSource = GlobalInfo.g_dirWarnType;
                this.cb_type.DataSource = source;
                this.cb_type.DisplayMember = "Value";
                this.cb_type.ValueMember = "Key";
                this.cb_type.SelectedIndex = 0;
            }

            if (GlobalInfo.g_dirWarnLimitTime != null && GlobalInfo.g_dirWarnLimitTime.Count > 0)
            {
                BindingSource source = new BindingSource();
                source.DataSource = GlobalInfo.g_dirWarnLimitTime;
                this.cb_limittime.DataSource = source;
                this.cb_limittime.DisplayMember = "Value";
                this.cb_limittime.ValueMember = "Key";
                this.cb_limittime.SelectedIndex = 0;
            }

            // Only the time part matters, because the pickers display the HH:mm:ss format; these
            // defaults cover a whole day.
            this.dtp_effectivetime_begin.Text = "00:00:00";
            this.dtp_effectivetime_end.Text = "23:59:59";
        }

        /// <summary>
        /// 初始化UI数据
        /// </summary>
        private void InitUIData(WarnInfo info)
        {
            // Any exception is logged and the controls are left as far as they were filled.
            try
            {
                // In Modify mode type and item are locked, so only the condition, threshold, ways,
                // time span and limit can change.
                this.cb_type.Enabled = false;
                this.cb_content.Enabled = false;
                // Selecting the type fires cb_type_SelectedIndexChanged and rebinds cb_content, so
                // it has to come before arrCondition[0] is selected.
                this.cb_type.SelectedValue = info.m_szType;

                // Stored as "begin|end", e.g. "09:00:00|15:00:00"; any other number of parts keeps
                // the defaults set by InitControl.
                String[] arrTime = info.m_szEffectiveTime.Split('|');
                if (arrTime.Length == 2)
                {
                    this.dtp_effectivetime_begin.Text = arrTime[0];
                    this.dtp_effectivetime_end.Text = arrTime[1];
                }

                // Stored as "item|condition|threshold", in the same order that GetDataFromUI
                // writes it; only exactly three parts are applied.
                String[] arrCondition = info.m_szCondition.Split('|');
                if (arrCondition.Length == 3)
                {
                    this.cb_content.SelectedValue = arrCondition[0];
                    this.cb_condition.SelectedValue = arrCondition[1];
                    this.tb_value.Text = arrCondition[2];
                }

                // Each part is the integer code of a WarnWay; unknown parts are ignored, and the
                // sound name is selected only when the music way is present.
                String[] arrWay = info.m_szWay.Split('|');
                foreach (String way in arrWay)
                {
                    if (way.Equals(((int)WarnWay.FormNotice).ToString()))
                    {
                        this.cb_form_notice.Checked = true;
                    }
                    else if (way.Equals(((int)WarnWay.MusicNotice).ToString()))
                    {
                        this.cb_music_notice.Checked = true;
                        this.cb_sound.SelectedValue = info.m_szSoundName;
                    }
                }

                // Stored as "limit time key|count", e.g. a limit key and "3" for at most three
                // repeats.
                String[] arrLimit = info.m_szLimitCondition.Split('|');
                if(arrLimit.Length == 2)
                {
                    this.cb_limittime.SelectedValue = arrLimit[0];
                    this.nud_count.Text = arrLimit[1];
                }
            }
            catch (Exception er)
            {
                Program.g_HSLog.Write(er);
            }
        }

        #endregion

        #region 逻辑事件处理
        /// <summary>
        /// Fade-in: the first tick jumps from 0 to 0.5 and shortens the interval to 10 ms, then
        /// each tick adds 0.1 (0.6, 0.7 … 1.0); once opacity reaches 1 the timer stops and its
        /// interval is set to 1000.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            //动态构建窗体
            if (this.Opacity < 0.5)
            {
                this.Opacity += 0.5;
                this.timer.Interval = 10;
            }
            else if (this.Opacity < 1)
            {
                this.Opacity += 0.1;
            }
            else
            {
                this.Opacity = 1;
                this.timer.Stop();
                this.timer.Interval = 1000;
            }
        }
        #endregion

        #region MessageService
        /// <summary>
        /// Messages from the client are passed to MsgResponse through BeginInvoke, so the form is
        /// only touched on its UI thread; a message that comes before the handle exists is dropped.
        /// </summary>
        public void Message_MessageReceived(Object sender, MessageEventArgs e)
        {
            try
            {
                // A message whose Annex is not an HSMessageStruct throws here, and the exception
                // is logged.
                HSMessageStruct message = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse del_MsgRes = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del_MsgRes, new object[] { message });
                }
            }
            catch (System.Exception er)
            {
                Program.g_HSLog.Write(er);
            }
        }


        /// <summary>
        /// Closes the dialog when a ClientExit request arrives; every other message is ignored.
        /// </summary>
        public void MsgResponse(HolyskyComm.library.HSMessageStruct msg)
        {
            try
            {
                int iMsgId = msg.MsgId;
                if(iMsgId == (int)HSMessageType.ClientExit && msg.MsgType == enHSMessageType.REQUEST)
                {
                    this.Close();
                }
            }
            catch (Exception er)
            {
                Program.g_HSLog.Write(er);
            }
        }

        #endregion
        #region UI交互事件
        /// <summary>
        /// Clears both dependent lists, then rebinds them for the chosen type: Quote uses the
        /// visible contracts and the quote conditions, Funds uses the funds items and conditions.
        /// Any other type leaves both lists empty, so CompleteUIData will refuse to save.
        /// </summary>
        private void cb_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cb_content.DataSource = null;
            this.cb_condition.DataSource = null;
            KeyValuePair<String, string> type = (KeyValuePair<String, string>)this.cb_type.SelectedItem;
            String strType = type.Key;
            if(strType.Equals(((int)WarnType.Quote).ToString()))
            {
                Dictionary<String, String> contractDir = new Dictionary<string, string>();
                if (GlobalInfo.g_oContractList != null)
                {
                    // Reads from the list returned by CopyLock instead of walking the global list
                    // directly.
                    ContractArrayList list = GlobalInfo.g_oContractList.CopyLock();
                    foreach(ContractInfo contract in list)
                    {
                        String strContractId = contract.m_lId.ToString();
                        // Keys are contract ids as strings; a contract is listed only when its
                        // show right equals Rights_Show.Show, and a repeated id keeps its first
                        // name.
                        if (!contractDir.ContainsKey(strContractId) && contract.m_cCParameterRights.m_iRights_Show == (int)Rights_Show.Show)
                            contractDir.Add(strContractId, contract.m_szName);
                    }
                }
                if (contractDir != null && contractDir.Count > 0)
                {
                    BindingSource source = new BindingSource();
                    source.DataSource = contractDir;
                    this.cb_content.DataSource = source;
                    this.cb_content.DisplayMember = "Value";
                    this.cb_content.ValueMember = "Key";
                    this.cb_content.SelectedIndex = 0;
                }
                else
                    this.cb_content.DataSource = null;

                if (GlobalInfo.g_dirQuoteWarnCondition != null && GlobalInfo.g_dirQuoteWarnCondition.Count > 0)
                {
                    BindingSource source = new BindingSource();
                    source.DataSource = GlobalInfo.g_dirQuoteWarnCondition;
                    this.cb_condition.DataSource = source;
                    this.cb_condition.DisplayMember = "Value";
                    this.cb_condition.ValueMember = "Key";
                    this.cb_condition.SelectedIndex = 0;
                }
                else
                    this.cb_condition.DataSource = null;


                // Preselects the wav file named "quote", if there is one.
                SelSoundByName("quote");
            }
            else if (strType.Equals(((int)WarnType.Funds).ToString()))
            {
                if (GlobalInfo.g_dirFundsWarnItem != null && GlobalInfo.g_dirFundsWarnItem.Count > 0)
                {
                    BindingSource source = new BindingSource();
                    source.DataSource = GlobalInfo.g_dirFundsWarnItem;
                    this.cb_content.DataSource = source;
                    this.cb_content.DisplayMember = "Value";
                    this.cb_content.ValueMember = "Key";
                    this.cb_content.SelectedIndex = 0;
                }
                else
                    this.cb_content.DataSource = null;

                if (GlobalInfo.g_dirFundsWarnCondition != null && GlobalInfo.g_dirFundsWarnCondition.Count > 0)
                {
                    BindingSource source = new BindingSource();
                    source.DataSource = GlobalInfo.g_dirFundsWarnCondition;
                    this.cb_condition.DataSource = source;
                    this.cb_condition.DisplayMember = "Value";
                    this.cb_condition.ValueMember = "Key";
                    this.cb_condition.SelectedIndex = 0;
                }
                else
                    this.cb_condition.DataSource = null;
            }
        }
        
        /// <summary>
        /// Only for Funds: each funds item preselects the wav file of the same kind, e.g. Risk
        /// selects "risk"; for other items the sound is left as it was.
        /// </summary>
        private void cb_content_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValuePair<String, string> type = (KeyValuePair<String, string>)this.cb_type.SelectedItem;
            String strType = type.Key;
            if (strType.Equals(((int)WarnType.Funds).ToString()))
            {
                if (this.cb_content.SelectedItem != null)
                {
                    KeyValuePair<String, string> content = (KeyValuePair<String, string>)this.cb_content.SelectedItem;
                    String strContent = content.Key;
                    if (strContent.Equals(((int)WarnTypeFundsItem.Risk).ToString()))
                    {
                        SelSoundByName("risk");
                    }
                    else if (strContent.Equals(((int)WarnTypeFundsItem.Rights).ToString()))
                    {
                        SelSoundByName("rights");
                    }
                    else if (strContent.Equals(((int)WarnTypeFundsItem.Margn).ToString()))
                    {
                        SelSoundByName("margn");
                    }
                    else if (strContent.Equals(((int)WarnTypeFundsItem.CloseFloatPl).ToString()))
                    {
                        SelSoundByName("floatpl");
                    }
                }
            }
        }

        /// <summary>
        /// 根据名称，设置语音选项
        /// </summary>
        /// <param name="name">名称</param>
        private void SelSoundByName(String name)
        {
            // The selection is cleared first, so if no file has this name the sound list ends with
            // nothing selected and CompleteUIData asks for one when music notice is checked.
            this.cb_sound.SelectedIndex = -1;
            foreach (Object obj in this.cb_sound.Items)
            {
                KeyValuePair<String, String> pair = (KeyValuePair<String, String>)obj;
                if (pair.Key.Equals(name))
                {
                    this.cb_sound.SelectedItem = obj;
                    break;
                }
            }
        }

        /// <summary>
        /// Only lets through digits, backspace (code 8), one '.' and a single '-' typed at the
        /// start of the box.
        /// </summary>
        private void tb_value_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 不允许0-9的数字和小数点，减号和退格键以外的字符输入
            if ((e.KeyChar) < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '-')
                {
                    e.Handled = true;
                }
            }

            // 小数点处理，不允许输入两个小数点
            if (e.KeyChar == '.')
            {
                // A second decimal point is dropped, e.g. "1.5" refuses another '.'.
                if (this.tb_value.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }

            // -号处理
            if (e.KeyChar == '-')
            {
                // '-' is accepted only with the caret at position 0 and no '-' already present, so
                // "12" with the caret at the start becomes "-12".
                if ((this.tb_value.SelectionStart > 0) || (this.tb_value.Text.Contains("-")))
                {
                    e.Handled = true;
                }
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// 保存预警设置
        /// </summary>
        private void b_save_Click(object sender, EventArgs e)
        {
            // Nothing is sent unless validation passes; if GetDataFromUI returns null the dialog
            // just stays open.
            if (CompleteUIData())
            {
                WarnInfo info = GetDataFromUI();
                if (info != null)
                {
                    HSMessageStruct message = new HSMessageStruct();
                    if (this.OperatorType == EditFormOperatorType.Add)
                    {
                        // The sign uses the same format as the subscription in Load, with AddWarn
                        // or ModifyWarn as the message id.
                        message.Sign = String.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageType.AddWarn, (int)enHSMessageType.REQUEST);
                    }
                    else if (this.OperatorType == EditFormOperatorType.Modify)
                    {
                        message.Sign = String.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageType.ModifyWarn, (int)enHSMessageType.REQUEST);
                    }

                    message.Content = info;
                    // After the broadcast, setting DialogResult to OK closes the modal dialog for
                    // the caller.
                    this.m_oMessageClient.Broadcast(message.oMessageDocument);
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
        #endregion
        /// <summary>
        /// 从UI获取数据
        /// </summary>
        private WarnInfo GetDataFromUI()
        {
            // Returns null when Modify mode has no ModifyWarnInfo or when reading the controls
            // throws; the exception is logged.
            WarnInfo info = null;

            try
            {
                if (this.OperatorType == EditFormOperatorType.Modify)
                {
                    if (this.m_oModifyWarnInfo != null)
                        info = this.m_oModifyWarnInfo.Copy();
                    else
                        return null;
                }
                else
                {
                    info = new WarnInfo();
                    // A new rule takes the current tick count as its ID, so two rules created at
                    // different ticks get different IDs.
                    info.m_szID = DateTime.Now.Ticks.ToString();
                }

                KeyValuePair<String, string> type = (KeyValuePair<String, string>)this.cb_type.SelectedItem;
                info.m_szType = type.Key;

                KeyValuePair<String, string> content = (KeyValuePair<String, string>)this.cb_content.SelectedItem;
                KeyValuePair<String, string> condition = (KeyValuePair<String, string>)this.cb_condition.SelectedItem;
                // The picker texts follow HH:mm:ss, e.g. "09:00:00|15:00:00", which is the layout
                // InitUIData splits.
                info.m_szEffectiveTime = String.Format("{0}|{1}", this.dtp_effectivetime_begin.Text, this.dtp_effectivetime_end.Text);
                info.m_szCondition = String.Format("{0}|{1}|{2}", content.Key, condition.Key, this.tb_value.Text);

                // Each checked way adds its code followed by '|', and the last '|' is trimmed off,
                // so both ways give "FormNotice code|MusicNotice code" and one way gives a single
                // code.
                String strWay = String.Empty;
                if (this.cb_form_notice.Checked)
                {
                    strWay += ((int)WarnWay.FormNotice).ToString();
                    strWay += "|";
                }

                if (this.cb_music_notice.Checked)
                {
                    strWay += ((int)WarnWay.MusicNotice).ToString();
                    strWay += "|";

                    KeyValuePair<String, string> sound = (KeyValuePair<String, string>)this.cb_sound.SelectedItem;
                    // When music is not checked, the sound name is left as is; in Modify mode the
                    // copy keeps the old name.
                    info.m_szSoundName = sound.Key;
                }
                info.m_szWay = strWay.Trim('|');

                KeyValuePair<String, string> limitTime = (KeyValuePair<String, string>)this.cb_limittime.SelectedItem;
                // nud_count.Value is a decimal no smaller than the designer minimum of 1, giving
                // e.g. "limit key|1".
                info.m_szLimitCondition = String.Format("{0}|{1}", limitTime.Key, this.nud_count.Value);
            }
            catch (Exception er)
            {
                info = null;
                Program.g_HSLog.Write(er);
            }

            return info;
        }

        /// <summary>
        /// 完善UI上的数据
        /// </summary>
        private bool CompleteUIData()
        {
            // Checks run in a fixed order; the first failure shows a warning, moves focus to the
            // control at fault and returns false.
            Object obj = null;

            obj = this.cb_type.SelectedItem;
            if (obj == null)
            {
                MessageBox.Show(this, "请选择预警类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cb_type.Focus();
                return false;
            }

            // Compares the full picker values; equal times such as 09:00:00 to 09:00:00 are
            // refused as well as a reversed span.
            if (this.dtp_effectivetime_begin.Value >= this.dtp_effectivetime_end.Value)
            {
                MessageBox.Show(this, "有效时段起始时间必须小于截止时间!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.dtp_effectivetime_begin.Focus();
                return false;
            }

            obj = this.cb_content.SelectedItem;
            if (obj == null)
            {
                MessageBox.Show(this, "请选择预警项!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cb_content.Focus();
                return false;
            }

            obj = this.cb_condition.SelectedItem;
            if (obj == null)
            {
                MessageBox.Show(this, "请选择预警条件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cb_condition.Focus();
                return false;
            }

            // Only an empty box is refused here; tb_value_KeyPress is what restricts the
            // characters that can be typed.
            if (this.tb_value.Text.Length <= 0)
            {
                MessageBox.Show(this, "请输入预警阈值!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.tb_value.Focus();
                return false;
            }

            if (!this.cb_form_notice.Checked && !this.cb_music_notice.Checked)
            {
                MessageBox.Show(this, "请至少选择一种预警方式!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cb_form_notice.Focus();
                return false;
            }

            obj = this.cb_limittime.SelectedItem;
            if(obj == null)
            {
                MessageBox.Show(this, "请选择预警限制时间!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cb_limittime.Focus();
                return false;
            }

            // A sound is required only when music notice is checked.
            if (this.cb_music_notice.Checked)
            {
                obj = this.cb_sound.SelectedItem;
                if (obj == null)
                {
                    MessageBox.Show(this, "请选择预警提示音!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cb_sound.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 窗体的KeyPress事件
        /// </summary>
        private void WarnForm_Edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 27 is Escape; KeyPreview is on, so the form sees the key even while a child
            // control has focus.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void cb_music_notice_CheckedChanged(object sender, System.EventArgs e)
        {
            // The sound list is usable only while music notice is checked; the designer starts it
            // disabled.
            this.cb_sound.Enabled = this.cb_music_notice.Checked;
        }

        #region 成员变量
        /// <summary>
        /// Holds the timer, so it is disposed along with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel p_main;
        private System.Windows.Forms.Label l_type;
        private System.Windows.Forms.Label l_effectivetime_begin;
        private System.Windows.Forms.ComboBox cb_type;
        private System.Windows.Forms.DateTimePicker dtp_effectivetime_end;
        private System.Windows.Forms.Label l_effectivetime_end;
        private System.Windows.Forms.DateTimePicker dtp_effectivetime_begin;
        private System.Windows.Forms.Panel p_tool;
        private System.Windows.Forms.Button b_save;
        private System.Windows.Forms.Button b_cancle;
        private System.Windows.Forms.TextBox tb_value;
        private System.Windows.Forms.ComboBox cb_condition;
        private System.Windows.Forms.ComboBox cb_content;
        private System.Windows.Forms.Label l_value;
        private System.Windows.Forms.Label l_condition;
        private System.Windows.Forms.Label l_content;
        private System.Windows.Forms.ComboBox cb_limittime;
        private System.Windows.Forms.Label l_limit_1;
        private System.Windows.Forms.CheckBox cb_music_notice;
        private System.Windows.Forms.CheckBox cb_form_notice;
        private System.Windows.Forms.Label l_limit_2;
        private System.Windows.Forms.NumericUpDown nud_count;
        private Timer timer;
        private System.Windows.Forms.ComboBox cb_sound;
        private System.Windows.Forms.Label l_lable_1;
        private System.Windows.Forms.Label l_line_1;
        private System.Windows.Forms.Label l_line_4;
        private System.Windows.Forms.Label l_lable_3;
        private System.Windows.Forms.Label l_line_3;
        private System.Windows.Forms.Label l_lable_2;
        private System.Windows.Forms.Label l_line_2;
        #endregion

        #region Windows窗体设计器生成的代码
        /// <summary>
        /// Disposes the designer container and its timer, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the event handlers; it also sets Opacity to 0 for the
        /// fade-in, turns on KeyPreview for Escape handling, and gives the cancel button
        /// DialogResult.Cancel so it closes the dialog without code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.p_main = new System.Windows.Forms.Panel();
            this.l_line_4 = new System.Windows.Forms.Label();
            this.cb_limittime = new System.Windows.Forms.ComboBox();
            this.l_lable_3 = new System.Windows.Forms.Label();
            this.nud_count = new System.Windows.Forms.NumericUpDown();
            this.l_line_3 = new System.Windows.Forms.Label();
            this.l_limit_1 = new System.Windows.Forms.Label();
            this.cb_sound = new System.Windows.Forms.ComboBox();
            this.l_limit_2 = new System.Windows.Forms.Label();
            this.l_lable_2 = new System.Windows.Forms.Label();
            this.dtp_effectivetime_end = new System.Windows.Forms.DateTimePicker();
            this.cb_music_notice = new System.Windows.Forms.CheckBox();
            this.l_effectivetime_begin = new System.Windows.Forms.Label();
            this.l_line_2 = new System.Windows.Forms.Label();
            this.l_effectivetime_end = new System.Windows.Forms.Label();
            this.cb_form_notice = new System.Windows.Forms.CheckBox();
            this.dtp_effectivetime_begin = new System.Windows.Forms.DateTimePicker();
            this.l_value = new System.Windows.Forms.Label();
            this.l_lable_1 = new System.Windows.Forms.Label();
            this.l_condition = new System.Windows.Forms.Label();
            this.l_line_1 = new System.Windows.Forms.Label();
            this.l_content = new System.Windows.Forms.Label();
            this.tb_value = new System.Windows.Forms.TextBox();
            this.cb_condition = new System.Windows.Forms.ComboBox();
            this.cb_content = new System.Windows.Forms.ComboBox();
            this.p_tool = new System.Windows.Forms.Panel();
            this.b_save = new System.Windows.Forms.Button();
            this.b_cancle = new System.Windows.Forms.Button();
            this.cb_type = new System.Windows.Forms.ComboBox();
            this.l_type = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.p_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_count)).BeginInit();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // p_main
            // 
            this.p_main.BackColor = System.Drawing.Color.WhiteSmoke;
            this.p_main.Controls.Add(this.l_line_4);
            this.p_main.Controls.Add(this.cb_limittime);
            this.p_main.Controls.Add(this.l_lable_3);
            this.p_main.Controls.Add(this.nud_count);
            this.p_main.Controls.Add(this.l_line_3);
            this.p_main.Controls.Add(this.l_limit_1);
            this.p_main.Controls.Add(this.cb_sound);
            this.p_main.Controls.Add(this.l_limit_2);
            this.p_main.Controls.Add(this.l_lable_2);
            this.p_main.Controls.Add(this.dtp_effectivetime_end);
            this.p_main.Controls.Add(this.cb_music_notice);
            this.p_main.Controls.Add(this.l_effectivetime_begin);
            this.p_main.Controls.Add(this.l_line_2);
            this.p_main.Controls.Add(this.l_effectivetime_end);
            this.p_main.Controls.Add(this.cb_form_notice);
            this.p_main.Controls.Add(this.dtp_effectivetime_begin);
            this.p_main.Controls.Add(this.l_value);
            this.p_main.Controls.Add(this.l_lable_1);
            this.p_main.Controls.Add(this.l_condition);
            this.p_main.Controls.Add(this.l_line_1);
            this.p_main.Controls.Add(this.l_content);
            this.p_main.Controls.Add(this.tb_value);
            this.p_main.Controls.Add(this.cb_condition);
            this.p_main.Controls.Add(this.cb_content);
            this.p_main.Controls.Add(this.p_tool);
            this.p_main.Controls.Add(this.cb_type);
            this.p_main.Controls.Add(this.l_type);
            this.p_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_main.Location = new System.Drawing.Point(0, 0);
            this.p_main.Name = "p_main";
            this.p_main.Size = new System.Drawing.Size(411, 407);
            this.p_main.TabIndex = 3;
            // 
            // l_line_4
            // 
            this.l_line_4.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_4.Location = new System.Drawing.Point(6, 360);
            this.l_line_4.Name = "l_line_4";
            this.l_line_4.Size = new System.Drawing.Size(400, 1);
            this.l_line_4.TabIndex = 20;
            // 
            // cb_limittime
            // 
            this.cb_limittime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_limittime.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_limittime.FormattingEnabled = true;
            this.cb_limittime.Location = new System.Drawing.Point(60, 318);
            this.cb_limittime.Name = "cb_limittime";
            this.cb_limittime.Size = new System.Drawing.Size(92, 20);
            this.cb_limittime.TabIndex = 10;
            // 
            // l_lable_3
            // 
            this.l_lable_3.AutoSize = true;
            this.l_lable_3.BackColor = System.Drawing.Color.Transparent;
            this.l_lable_3.ForeColor = System.Drawing.Color.DimGray;
            this.l_lable_3.Location = new System.Drawing.Point(11, 233);
            this.l_lable_3.Name = "l_lable_3";
            this.l_lable_3.Size = new System.Drawing.Size(53, 12);
            this.l_lable_3.TabIndex = 19;
            this.l_lable_3.Text = "约束设置";
            // 
            // nud_count
            // 
            this.nud_count.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nud_count.Location = new System.Drawing.Point(287, 317);
            this.nud_count.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nud_count.Name = "nud_count";
            this.nud_count.Size = new System.Drawing.Size(92, 21);
            this.nud_count.TabIndex = 11;
            this.nud_count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nud_count.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // l_line_3
            // 
            this.l_line_3.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_3.Location = new System.Drawing.Point(5, 239);
            this.l_line_3.Name = "l_line_3";
            this.l_line_3.Size = new System.Drawing.Size(400, 1);
            this.l_line_3.TabIndex = 18;
            // 
            // l_limit_1
            // 
            this.l_limit_1.AutoSize = true;
            this.l_limit_1.ForeColor = System.Drawing.Color.DimGray;
            this.l_limit_1.Location = new System.Drawing.Point(30, 321);
            this.l_limit_1.Name = "l_limit_1";
            this.l_limit_1.Size = new System.Drawing.Size(17, 12);
            this.l_limit_1.TabIndex = 9;
            this.l_limit_1.Text = "在";
            // 
            // cb_sound
            // 
            this.cb_sound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_sound.Enabled = false;
            this.cb_sound.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_sound.FormattingEnabled = true;
            this.cb_sound.Location = new System.Drawing.Point(246, 182);
            this.cb_sound.Name = "cb_sound";
            this.cb_sound.Size = new System.Drawing.Size(133, 20);
            this.cb_sound.TabIndex = 7;
            // 
            // l_limit_2
            // 
            this.l_limit_2.AutoSize = true;
            this.l_limit_2.ForeColor = System.Drawing.Color.DimGray;
            this.l_limit_2.Location = new System.Drawing.Point(168, 321);
            this.l_limit_2.Name = "l_limit_2";
            this.l_limit_2.Size = new System.Drawing.Size(113, 12);
            this.l_limit_2.TabIndex = 11;
            this.l_limit_2.Text = "内最多重复预警次数";
            // 
            // l_lable_2
            // 
            this.l_lable_2.AutoSize = true;
            this.l_lable_2.BackColor = System.Drawing.Color.Transparent;
            this.l_lable_2.ForeColor = System.Drawing.Color.DimGray;
            this.l_lable_2.Location = new System.Drawing.Point(8, 140);
            this.l_lable_2.Name = "l_lable_2";
            this.l_lable_2.Size = new System.Drawing.Size(53, 12);
            this.l_lable_2.TabIndex = 17;
            this.l_lable_2.Text = "预警设置";
            // 
            // dtp_effectivetime_end
            // 
            this.dtp_effectivetime_end.CustomFormat = "HH:mm:ss";
            this.dtp_effectivetime_end.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_effectivetime_end.Location = new System.Drawing.Point(246, 272);
            this.dtp_effectivetime_end.Name = "dtp_effectivetime_end";
            this.dtp_effectivetime_end.ShowUpDown = true;
            this.dtp_effectivetime_end.Size = new System.Drawing.Size(90, 21);
            this.dtp_effectivetime_end.TabIndex = 9;
            // 
            // cb_music_notice
            // 
            this.cb_music_notice.AutoSize = true;
            this.cb_music_notice.Location = new System.Drawing.Point(170, 184);
            this.cb_music_notice.Name = "cb_music_notice";
            this.cb_music_notice.Size = new System.Drawing.Size(72, 16);
            this.cb_music_notice.TabIndex = 6;
            this.cb_music_notice.Text = "声音提示";
            this.cb_music_notice.UseVisualStyleBackColor = true;
            this.cb_music_notice.CheckedChanged += new System.EventHandler(this.cb_music_notice_CheckedChanged);
            // 
            // l_effectivetime_begin
            // 
            this.l_effectivetime_begin.AutoSize = true;
            this.l_effectivetime_begin.ForeColor = System.Drawing.Color.DimGray;
            this.l_effectivetime_begin.Location = new System.Drawing.Point(30, 278);
            this.l_effectivetime_begin.Name = "l_effectivetime_begin";
            this.l_effectivetime_begin.Size = new System.Drawing.Size(53, 12);
            this.l_effectivetime_begin.TabIndex = 2;
            this.l_effectivetime_begin.Text = "有效时段";
            // 
            // l_line_2
            // 
            this.l_line_2.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_2.Location = new System.Drawing.Point(6, 146);
            this.l_line_2.Name = "l_line_2";
            this.l_line_2.Size = new System.Drawing.Size(400, 1);
            this.l_line_2.TabIndex = 16;
            // 
            // l_effectivetime_end
            // 
            this.l_effectivetime_end.AutoSize = true;
            this.l_effectivetime_end.ForeColor = System.Drawing.Color.DimGray;
            this.l_effectivetime_end.Location = new System.Drawing.Point(208, 277);
            this.l_effectivetime_end.Name = "l_effectivetime_end";
            this.l_effectivetime_end.Size = new System.Drawing.Size(17, 12);
            this.l_effectivetime_end.TabIndex = 4;
            this.l_effectivetime_end.Text = "至";
            // 
            // cb_form_notice
            // 
            this.cb_form_notice.AutoSize = true;
            this.cb_form_notice.Location = new System.Drawing.Point(48, 184);
            this.cb_form_notice.Name = "cb_form_notice";
            this.cb_form_notice.Size = new System.Drawing.Size(72, 16);
            this.cb_form_notice.TabIndex = 5;
            this.cb_form_notice.Text = "窗口提示";
            this.cb_form_notice.UseVisualStyleBackColor = true;
            // 
            // dtp_effectivetime_begin
            // 
            this.dtp_effectivetime_begin.CustomFormat = "HH:mm:ss";
            this.dtp_effectivetime_begin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtp_effectivetime_begin.Location = new System.Drawing.Point(99, 271);
            this.dtp_effectivetime_begin.Name = "dtp_effectivetime_begin";
            this.dtp_effectivetime_begin.ShowUpDown = true;
            this.dtp_effectivetime_begin.Size = new System.Drawing.Size(93, 21);
            this.dtp_effectivetime_begin.TabIndex = 8;
            // 
            // l_value
            // 
            this.l_value.AutoSize = true;
            this.l_value.ForeColor = System.Drawing.Color.DimGray;
            this.l_value.Location = new System.Drawing.Point(314, 80);
            this.l_value.Name = "l_value";
            this.l_value.Size = new System.Drawing.Size(29, 12);
            this.l_value.TabIndex = 7;
            this.l_value.Text = "阈值";
            // 
            // l_lable_1
            // 
            this.l_lable_1.AutoSize = true;
            this.l_lable_1.BackColor = System.Drawing.Color.Transparent;
            this.l_lable_1.ForeColor = System.Drawing.Color.DimGray;
            this.l_lable_1.Location = new System.Drawing.Point(11, 49);
            this.l_lable_1.Name = "l_lable_1";
            this.l_lable_1.Size = new System.Drawing.Size(53, 12);
            this.l_lable_1.TabIndex = 15;
            this.l_lable_1.Text = "条件设置";
            // 
            // l_condition
            // 
            this.l_condition.AutoSize = true;
            this.l_condition.ForeColor = System.Drawing.Color.DimGray;
            this.l_condition.Location = new System.Drawing.Point(208, 79);
            this.l_condition.Name = "l_condition";
            this.l_condition.Size = new System.Drawing.Size(29, 12);
            this.l_condition.TabIndex = 6;
            this.l_condition.Text = "条件";
            // 
            // l_line_1
            // 
            this.l_line_1.BackColor = System.Drawing.Color.DarkGray;
            this.l_line_1.Location = new System.Drawing.Point(5, 55);
            this.l_line_1.Name = "l_line_1";
            this.l_line_1.Size = new System.Drawing.Size(400, 1);
            this.l_line_1.TabIndex = 14;
            // 
            // l_content
            // 
            this.l_content.AutoSize = true;
            this.l_content.ForeColor = System.Drawing.Color.DimGray;
            this.l_content.Location = new System.Drawing.Point(79, 79);
            this.l_content.Name = "l_content";
            this.l_content.Size = new System.Drawing.Size(41, 12);
            this.l_content.TabIndex = 5;
            this.l_content.Text = "预警项";
            // 
            // tb_value
            // 
            this.tb_value.Location = new System.Drawing.Point(277, 99);
            this.tb_value.Name = "tb_value";
            this.tb_value.Size = new System.Drawing.Size(102, 21);
            this.tb_value.TabIndex = 4;
            this.tb_value.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_value_KeyPress);
            // 
            // cb_condition
            // 
            this.cb_condition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_condition.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_condition.FormattingEnabled = true;
            this.cb_condition.Location = new System.Drawing.Point(180, 99);
            this.cb_condition.Name = "cb_condition";
            this.cb_condition.Size = new System.Drawing.Size(91, 20);
            this.cb_condition.TabIndex = 3;
            // 
            // cb_content
            // 
            this.cb_content.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_content.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_content.FormattingEnabled = true;
            this.cb_content.Location = new System.Drawing.Point(32, 99);
            this.cb_content.Name = "cb_content";
            this.cb_content.Size = new System.Drawing.Size(142, 20);
            this.cb_content.TabIndex = 2;
            this.cb_content.SelectedIndexChanged += new System.EventHandler(this.cb_content_SelectedIndexChanged);
            // 
            // p_tool
            // 
            this.p_tool.Controls.Add(this.b_save);
            this.p_tool.Controls.Add(this.b_cancle);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.p_tool.Location = new System.Drawing.Point(0, 360);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(411, 47);
            this.p_tool.TabIndex = 6;
            // 
            // b_save
            // 
            this.b_save.Location = new System.Drawing.Point(93, 11);
            this.b_save.Name = "b_save";
            this.b_save.Size = new System.Drawing.Size(70, 27);
            this.b_save.TabIndex = 12;
            this.b_save.Text = "保存";
            this.b_save.UseVisualStyleBackColor = true;
            this.b_save.Click += new System.EventHandler(this.b_save_Click);
            // 
            // b_cancle
            // 
            this.b_cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancle.Location = new System.Drawing.Point(232, 11);
            this.b_cancle.Name = "b_cancle";
            this.b_cancle.Size = new System.Drawing.Size(70, 27);
            this.b_cancle.TabIndex = 13;
            this.b_cancle.Text = "取消";
            this.b_cancle.UseVisualStyleBackColor = true;
            // 
            // cb_type
            // 
            this.cb_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_type.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cb_type.FormattingEnabled = true;
            this.cb_type.Location = new System.Drawing.Point(86, 15);
            this.cb_type.Name = "cb_type";
            this.cb_type.Size = new System.Drawing.Size(185, 20);
            this.cb_type.TabIndex = 1;
            this.cb_type.SelectedIndexChanged += new System.EventHandler(this.cb_type_SelectedIndexChanged);
            // 
            // l_type
            // 
            this.l_type.AutoSize = true;
            this.l_type.ForeColor = System.Drawing.Color.DimGray;
            this.l_type.Location = new System.Drawing.Point(30, 18);
            this.l_type.Name = "l_type";
            this.l_type.Size = new System.Drawing.Size(53, 12);
            this.l_type.TabIndex = 0;
            this.l_type.Text = "预警类型";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // WarnForm_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 407);
            this.Controls.Add(this.p_main);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarnForm_Edit";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "预警设置";
            this.Load += new System.EventHandler(this.WarnForm_Edit_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WarnForm_Edit_FormClosing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WarnForm_Edit_KeyPress);
            this.p_main.ResumeLayout(false);
            this.p_main.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nud_count)).EndInit();
            this.p_tool.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
