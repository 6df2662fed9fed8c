/*
 * Runs a two-tab settings dialog: one tab for general account preferences, one for choosing which
 * contracts are shown or hidden. On load it connects a message client and subscribes to close-all
 * requests, fills the controls from the shared account settings in GlobalInfo, builds the contract
 * grid, and fades the window in with the timer. Edits stay in the controls until OK writes them
 * back to the shared settings, broadcasts a contract-setting message only if the hidden set
 * changed, and saves the per-service user.xml. The two font buttons instead save at once, whether
 * or not OK is pressed. Closing the form disposes the message client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm.library;
using HolyskyComm.message;

namespace MemberClient
{
    public partial class SystemSettingForm : Form, IFormSetting, IMessageDeal
    {
        #region Declaration

        /// <summary>
        /// Message client owned by this form; it is connected in Load and disposed when the form
        /// closes or Load fails.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Sender identity used both for the client and for broadcasts from b_ok_Click.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Callers set this before the form loads to open directly on the contract tab.
        /// </summary>
        public bool m_bIsShowContractSetting = false;
        /// <summary>
        /// Holds only the column layout for the contract grid; InitContractViewData binds a filled
        /// copy rather than this table.
        /// </summary>
        DataTable m_dtContractViewTable = new DataTable();
        #endregion

        #region Constructor

        public SystemSettingForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Order matters: SetFormStyle applies the grid skin before InitContractView binds columns,
        /// and the fade-in starts only if every earlier step succeeded.
        /// </summary>
        private void SystemSettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                // 初始化消息中心
                m_szIdentity = this + "_" + Handle;
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                // 订阅关闭消息
                string szEventString = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageID.CLOSEALL, (int)enHSMessageType.REQUEST);
                // Only close-all requests are subscribed; MsgResponse closes the form when one
                // arrives.
                m_oMessageClient.Subscibe(new[] { szEventString });

                // 初始化窗体数据
                SetLanguage();
                SetFormStyle();
                InitControlData();

                // 初始化商品视图控件
                InitContractView();
                InitContractViewData();
                if (m_bIsShowContractSetting)
                {
                    tc_main.SelectedTab = tp_contract_setting;
                }

                // The form starts fully transparent; timer_Tick raises Opacity to 1.
                Opacity = 0;
                timer.Interval = 100;
                timer.Start();
            }
            catch (Exception ex)
            {
                // On any failure the client is released and the error logged; the form stays open
                // without the fade-in.
                if (m_oMessageClient != null) m_oMessageClient.Dispose();
                Program.g_HSLog.Write(ex);
            }
        }

        private void SystemSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        /// <summary>
        /// Fade trace: the first tick after 100 ms moves Opacity from 0 to 0.5 and shortens the
        /// interval to 10 ms; later ticks add 0.1 (0.6, 0.7 … about 1.0), and the first tick that
        /// finds it no longer below 1 pins it to 1 and stops the timer.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (Opacity < 0.5)
            {
                Opacity = Opacity + 0.5;
                timer.Interval = 10;
                return;
            }

            if (Opacity < 1)
            {
                Opacity = Opacity + 0.1;
            }
            else
            {
                Opacity = 1;
                timer.Stop();
            }
        }

        #endregion

        #region Public

        public void SetLanguage()
        {
        }

        /// <summary>
        /// DoubleBuffered is protected on these controls, so it is set through reflection to cut
        /// repaint flicker.
        /// </summary>
        public void SetFormStyle()
        {
            // 自身样式
            p_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_main, true, null);
            p_bottom.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p_bottom, true, null);
            tc_main.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tc_main, true, null);
            Icon = GlobalInfo.CustomerMainIcon;
            SetGridViewStytle();
        }
        
        /// <summary>
        /// Replaces the designer's grid colours with the shared skin and uses the account's saved
        /// grid font for rows.
        /// </summary>
        private void SetGridViewStytle()
        {
            dgv_contract.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            dgv_contract.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            dgv_contract.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            dgv_contract.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            dgv_contract.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;
            dgv_contract.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
            dgv_contract.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_contract.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgv_contract.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgv_contract.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        #endregion

        #region IMessageDeal 成员

        /// <summary>
        /// Messages may arrive off the UI thread, so handling is queued onto the form's thread with
        /// BeginInvoke; nothing is queued before the handle exists.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse eventInvoker = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (IsHandleCreated) BeginInvoke(eventInvoker, msg);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Only close-all requests are acted on; every other message id or type is ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                int iMsgId = msg.MsgId;
                switch (iMsgId)
                {
                    case (int)HSMessageID.CLOSEALL:
                        if (msg.MsgType == enHSMessageType.REQUEST)
                        {
                            Close();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 系统设置

        /// <summary>
        /// NumericUpDown accepts only 1 to 60 here, so a stored lock time outside that range
        /// throws; the checkboxes below then keep their designer defaults and the error is logged.
        /// </summary>
        private void InitControlData()
        {
            try
            {
                nud_locktime.Value = GlobalInfo.g_oAccountLocalSystemInfo.m_lAutoLockTime;
                cb_lock.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoLockApp;
                cb_order_pre.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm;
                cb_order_back.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm;
                cb_autoswitchlink.Checked = GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoSwitchLink;
                cb_ishsowtradesuccessinfo.Checked=GlobalInfo.g_oAccountLocalSystemInfo.m_bIsShowTradeSuccessInfo;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// The minutes box and its label start hidden and follow the lock checkbox, including when
        /// InitControlData checks it.
        /// </summary>
        private void cb_lock_CheckedChanged(object sender, EventArgs e)
        {
            nud_locktime.Visible = cb_lock.Checked;
            l_locktime.Visible = cb_lock.Checked;
        }

        /// <summary>
        /// Limits the dialog to 9–15 point sizes and starts from the saved grid font; a chosen font
        /// is saved immediately, while this form's own grid keeps its current font.
        /// </summary>
        private void b_setfont_Click(object sender, EventArgs e)
        {
            try
            {
                FontDialog fd = new FontDialog();
                fd.ShowEffects = false;
                fd.ScriptsOnly = false;
                fd.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;
                fd.MaxSize = 15;
                fd.MinSize = 9;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    SetIniFont(fd.Font);
                    MessageBox.Show(this, "字体设置成功,重新登录后生效!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        /// <summary>
        /// Writes the system's custom font back as the grid font, without waiting for OK.
        /// </summary>
        private void b_defaultfont_Click(object sender, EventArgs e)
        {
            try
            {
                SetIniFont(GlobalInfo.g_fSystemCustomFont);
                MessageBox.Show(this, "字体设置成功,重新登录后生效!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        public void SetIniFont(Font font)
        {
            try
            {
                if (font != null)
                {
                    GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont = font;
                    string szConfingfullpath = string.Format("{0}\\userconfig\\{1}_{2}\\user.xml", GlobalInfo.g_szDomainPath, GlobalInfo.g_oCurSelService.m_szName, GlobalInfo.g_oCurSelService.m_lId);
                    UserSystemInfoXml.Instance().UpdateUserSystemInfo(szConfingfullpath, GlobalInfo.g_oAccountLocalSystemInfo);
                }
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }
        #endregion

        #region 商品设置

        /// <summary>
        /// Builds four columns: id and symbol are kept but hidden, leaving the show flag as a
        /// checkbox column and the contract name as the visible text.
        /// </summary>
        private void InitContractView()
        {
            try
            {
                m_dtContractViewTable = new DataTable();
                m_dtContractViewTable.Columns.Add(MyKeys.Contract_id, typeof(long));
                m_dtContractViewTable.Columns.Add(MyKeys.Contract_symbol);
                m_dtContractViewTable.Columns.Add(MyKeys.Contract_showhide_flag, typeof(bool));
                m_dtContractViewTable.Columns.Add(MyKeys.Contract_symbolname);

                dgv_contract.DataSource = m_dtContractViewTable;
                dgv_contract.Columns[MyKeys.Contract_showhide_flag].HeaderText = "";
                dgv_contract.Columns[MyKeys.Contract_symbolname].HeaderText = "商品";
                dgv_contract.Columns[MyKeys.Contract_showhide_flag].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                dgv_contract.Columns[MyKeys.Contract_showhide_flag].MinimumWidth = 60;
                dgv_contract.Columns[MyKeys.Contract_id].Visible = false;
                dgv_contract.Columns[MyKeys.Contract_symbol].Visible = false;
                // Programmatic sort mode means header clicks never reorder the rows.
                dgv_contract.Columns[MyKeys.Contract_showhide_flag].SortMode = DataGridViewColumnSortMode.Programmatic;
                dgv_contract.Columns[MyKeys.Contract_symbolname].SortMode = DataGridViewColumnSortMode.Programmatic;
                // With auto-generation off, rebinding to the filled copy in InitContractViewData
                // keeps these configured columns.
                dgv_contract.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(dgv_contract);
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        /// <summary>
        /// Fills a copy of the empty layout table and binds it; if the shared contract list is null
        /// the grid stays bound to the empty table.
        /// </summary>
        private void InitContractViewData()
        {
            try
            {
                if (GlobalInfo.g_oContractList != null)
                {
                    DataTable dtview = m_dtContractViewTable.Copy();
                    dtview.Rows.Clear();
                    foreach (ContractInfo tInfo in GlobalInfo.g_oContractList)
                    {
                        // Also refreshes each shared contract object's quote reference as a side
                        // effect of building the view.
                        tInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(tInfo.m_lId);
                        DataRow dr = dtview.NewRow();
                        dr[MyKeys.Contract_id] = tInfo.m_lId;
                        dr[MyKeys.Contract_symbol] = tInfo.m_szSymbol;
                        dr[MyKeys.Contract_symbolname] = tInfo.m_szName;
                        // A contract whose identity is in the saved hide list starts unchecked;
                        // all others start checked.
                        if (GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(tInfo.GetIdentity()))
                        {
                            dr[MyKeys.Contract_showhide_flag] = false;
                        }
                        else
                        {
                            dr[MyKeys.Contract_showhide_flag] = true;
                        }
                        dtview.Rows.Add(dr);
                    }
                    dgv_contract.DataSource = dtview;
                }
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }

        }

        /// <summary>
        /// Shade the name cell from the row's show flag, white for shown and dark grey for hidden;
        /// the selection colour is set the same so the highlight never hides the state.
        /// </summary>
        private void dgv_contract_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                if (dgv_contract.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_symbolname))
                {
                    if (Convert.ToBoolean(dgv_contract.Rows[e.RowIndex].Cells[MyKeys.Contract_showhide_flag].Value))
                    {
                        e.CellStyle.BackColor = Color.White;
                        e.CellStyle.SelectionBackColor = Color.White;
                    }
                    else
                    {
                        e.CellStyle.BackColor = Color.DarkGray;
                        e.CellStyle.SelectionBackColor = Color.DarkGray;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Clicking the checkbox cell flips its flag in the bound row; Refresh repaints so
        /// CellPainting recolours the name cell.
        /// </summary>
        private void dgv_contract_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.ColumnIndex >= 0 && dgv_contract.Columns[e.ColumnIndex].Name.Equals(MyKeys.Contract_showhide_flag))
                {
                    dgv_contract.Rows[e.RowIndex].Cells[MyKeys.Contract_showhide_flag].Value = !Convert.ToBoolean(dgv_contract.Rows[e.RowIndex].Cells[MyKeys.Contract_showhide_flag].Value);
                    dgv_contract.Refresh();
                }
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        /// <summary>
        /// A double-click on any cell of a row flips that row's show flag, not just on the checkbox
        /// column.
        /// </summary>
        private void dgv_contract_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0 && e.ColumnIndex >= 0)
                {
                    dgv_contract.Rows[e.RowIndex].Cells[MyKeys.Contract_showhide_flag].Value = !Convert.ToBoolean(dgv_contract.Rows[e.RowIndex].Cells[MyKeys.Contract_showhide_flag].Value);
                    dgv_contract.Refresh();
                }
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        private void b_show_Click(object sender, EventArgs e)
        {
            SetContractViewShowHide(true);
        }

        private void b_hide_Click(object sender, EventArgs e)
        {
            SetContractViewShowHide(false);
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected and only that row is changed; with
        /// none selected the grid is just repainted.
        /// </summary>
        private void SetContractViewShowHide(bool flag)
        {
            try
            {
                if (dgv_contract.SelectedRows.Count > 0)
                {
                    dgv_contract.SelectedRows[0].Cells[MyKeys.Contract_showhide_flag].Value = flag;
                }
                dgv_contract.Refresh();
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        /// <summary>
        /// Marks every row shown; like the other grid edits this is kept only if OK is pressed.
        /// </summary>
        private void b_showall_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgv_contract.Rows)
                {
                    row.Cells[MyKeys.Contract_showhide_flag].Value = true;
                }
                dgv_contract.Refresh();
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        private void b_hideall_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgv_contract.Rows)
                {
                    row.Cells[MyKeys.Contract_showhide_flag].Value = false;
                }
                dgv_contract.Refresh();
            }
            catch (Exception ex)
            { Program.g_HSLog.Write(ex); }
        }

        #endregion

        #region 确定 取消
        /// <summary>
        /// Copies every control back into the shared settings, then saves; a failure at any step is
        /// logged and reported, and the form stays open.
        /// </summary>
        private void b_ok_Click(object sender, EventArgs e)
        {
            try
            {
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoLockApp = cb_lock.Checked;
                // When auto-lock is off the previously stored lock time is left unchanged.
                if (cb_lock.Checked)
                {
                    GlobalInfo.g_oAccountLocalSystemInfo.m_lAutoLockTime = Convert.ToInt64(nud_locktime.Value);
                }
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderPreConfirm = cb_order_pre.Checked;
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsOrderBackConfirm = cb_order_back.Checked;
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsAutoSwitchLink = cb_autoswitchlink.Checked;
                GlobalInfo.g_oAccountLocalSystemInfo.m_bIsShowTradeSuccessInfo = cb_ishsowtradesuccessinfo.Checked;

                // Collects the id text of each unchecked row, skipping repeats.
                List<string> contractlist = new List<string>();
                foreach (DataGridViewRow row in dgv_contract.Rows)
                {
                    string szIdentity = string.Format("{0}", row.Cells[MyKeys.Contract_id].Value.ToString());
                    if (Convert.ToBoolean(row.Cells[MyKeys.Contract_showhide_flag].Value) == false && !contractlist.Contains(szIdentity))
                    {
                        contractlist.Add(szIdentity);
                    }
                }
                // The two loops compare the stored and new hidden lists as sets: e.g. stored {"5"}
                // against new {"5","7"} passes the first loop and fails the second on "7", so flag
                // becomes true; order and duplicates alone never set it.
                bool flag = false;
                foreach (string identity in GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract)
                {
                    if (contractlist.Contains(identity) == false)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    foreach (string identity in contractlist)
                    {
                        if (GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(identity) == false)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                // Only a real change replaces the stored list and tells other windows, through a
                // contract-setting broadcast, to reapply it.
                if (flag)
                {
                    GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract = contractlist;
                    //通知商品设置改变
                    HSMessageStruct msg = new HSMessageStruct();
                    msg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)HSMessageID.CONTRACTSETTING, (int)enHSMessageType.REQUEST);
                    msg.Sender = m_szIdentity;
                    m_oMessageClient.Broadcast(msg.oMessageDocument);
                }
                // Saved on every OK, even when only the checkboxes changed.
                string szConfingfullpath = string.Format("{0}\\userconfig\\{1}_{2}\\user.xml",GlobalInfo.g_szDomainPath,GlobalInfo.g_oCurSelService.m_szName,GlobalInfo.g_oCurSelService.m_lId);
                UserSystemInfoXml.Instance().UpdateUserSystemInfo(szConfingfullpath, GlobalInfo.g_oAccountLocalSystemInfo);
                MessageBox.Show(this, "设置成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                MessageBox.Show(this, "设置失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        #endregion
    }
}
