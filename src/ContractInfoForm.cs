/*
 * Shows the parameters of one contract, picked from a drop-down, as a read-only grid that holds
 * three name/value pairs per row. On load the form connects a message client under an identity
 * made from its text and window handle, builds the empty six-column table, then fills the combo
 * from the global contract list. Choosing a combo entry looks the contract up by id and rebuilds
 * the grid from a fresh copy of the table's schema. Messages from the client are passed to the UI
 * thread through BeginInvoke before MsgResponse handles them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using HolyskyComm;
using HolyskyComm.message;
using HolyskyComm.library;

namespace MemberClient
{
    public partial class ContractInfoForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// Connected in the Load handler and disposed in Dispose when disposing is true.
        /// </summary>
        HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Stays empty until Load runs, because it needs the window handle.
        /// </summary>
        string m_szIdentity = string.Empty;
        /// <summary>
        /// Holds the column layout only; InitViewData copies it for each contract, so this table
        /// itself never gets rows.
        /// </summary>
        DataTable m_dtViewTable = new DataTable();
        /// <summary>
        /// Combo index of the contract the grid is showing, or -1 for none; -1 lets the first
        /// selection load even when that selection is index 0.
        /// </summary>
        int m_iContractSelIndex = -1;

        public ContractInfoForm()
        {
            // Must run before SetFormStyle, which reaches view_main through reflection and the
            // skin settings.
            InitializeComponent();
            this.SetFormStyle();
            this.SetLanguage();
        }

        private void ContractInfoForm_Load(object sender, EventArgs e)
        {
            // Reading Handle creates the window handle if needed; adding it keeps the identity
            // distinct when more than one instance of the form is open.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += Message_MessageReceived;
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            // InitView must come first: InitContract selects index 0, which runs InitViewData, and
            // that copies m_dtViewTable and uses the grid columns.
            this.InitView();
            this.InitContract();
        }

        private void InitContract()
        {
            try
            {
                m_iContractSelIndex = -1;
                // Keyed by contract id, so when an id repeats only its first entry is kept.
                Dictionary<long, string> contracts = new Dictionary<long, string>();
                if (GlobalInfo.g_oContractList != null)
                {
                    ContractArrayList contractList = GlobalInfo.g_oContractList.CopyLock();
                    foreach (ContractInfo contract in contractList)
                    {
                        // Contracts whose show right is anything other than 1 are left out of the
                        // combo.
                        if (!contracts.ContainsKey(contract.m_lId)
                            && contract.m_cCParameterRights.m_iRights_Show == 1)
                        {
                            contracts.Add(contract.m_lId, contract.m_szName);
                        }
                    }
                }
                // When no contract qualifies, the combo is unbound and the grid keeps whatever it
                // showed before.
                if (contracts != null
                    && contracts.Count > 0)
                {
                    // The handler is detached while binding, so that any selection change made by
                    // setting DataSource does not load a contract before DisplayMember and
                    // ValueMember are set.
                    cb_contract.SelectedIndexChanged -= cb_contract_SelectedIndexChanged;
                    BindingSource src = new BindingSource();
                    src.DataSource = contracts;
                    cb_contract.DataSource = src;

                    cb_contract.DisplayMember = "Value";
                    cb_contract.ValueMember = "Key";
                    if (cb_contract.Items.Count > 0)
                    {
                        // Clearing the selection to -1 makes the later assignment of 0 a real
                        // change, so the event fires.
                        cb_contract.SelectedIndex = -1;
                    }
                    cb_contract.SelectedIndexChanged += cb_contract_SelectedIndexChanged;

                    if (cb_contract.Items.Count > 0)
                    {
                        // Fires the reattached handler; because m_iContractSelIndex was reset to
                        // -1, the first contract always loads.
                        cb_contract.SelectedIndex = 0;
                    }
                }
                else
                {
                    cb_contract.DataSource = null;
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the form stays open with an empty or stale
                // combo.
                Program.g_HSLog.Write(e);
            }
        }

        private void InitView()
        {
            try
            {
                m_dtViewTable = new DataTable();
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_name);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_value);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_name_1);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_value_1);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_name_2);
                m_dtViewTable.Columns.Add(MyKeys.Contract_view_value_2);

                // Binding generates grid columns named after the table's columns, so the lookups
                // by MyKeys below depend on this line coming first.
                view_main.DataSource = m_dtViewTable;

                view_main.Columns[MyKeys.Contract_view_name].HeaderText = "项目";
                view_main.Columns[MyKeys.Contract_view_value].HeaderText = "项目值";
                view_main.Columns[MyKeys.Contract_view_name_1].HeaderText = "项目";
                view_main.Columns[MyKeys.Contract_view_value_1].HeaderText = "项目值";
                view_main.Columns[MyKeys.Contract_view_name_2].HeaderText = "项目";
                view_main.Columns[MyKeys.Contract_view_value_2].HeaderText = "项目值";

                view_main.Columns[MyKeys.Contract_view_name].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_name].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_value].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_value].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_name_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_name_1].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_value_1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_value_1].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_name_2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_name_2].MinimumWidth = 100;
                view_main.Columns[MyKeys.Contract_view_value_2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                view_main.Columns[MyKeys.Contract_view_value_2].MinimumWidth = 100;

                // With Programmatic mode, clicking a header does not sort the fixed row layout;
                // the designer also hides column headers.
                view_main.Columns[MyKeys.Contract_view_name].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_value].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_name_1].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_value_1].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_name_2].SortMode = DataGridViewColumnSortMode.Programmatic;
                view_main.Columns[MyKeys.Contract_view_value_2].SortMode = DataGridViewColumnSortMode.Programmatic;

                view_main.Columns[MyKeys.Contract_view_name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_value].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_name_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_value_1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_name_2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                view_main.Columns[MyKeys.Contract_view_value_2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // Turned off only after the columns are styled, so that rebinding to a copied
                // table in InitViewData reuses these columns and does not generate new ones.
                view_main.AutoGenerateColumns = false;
                MonoDataGridView.KeepColumns(view_main);
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        /// <summary>
        /// Does nothing when info is null; otherwise it fills a new table and swaps it in as the
        /// grid's data source.
        /// </summary>
        private void InitViewData(MemberClient.ContractInfo info)
        {
            try
            {
                if (info != null)
                {
                    // The selected row is noted so that it can be selected again after the rebind.
                    int selIndex = -1;
                    if (view_main.SelectedRows.Count > 0)
                    {
                        selIndex = view_main.SelectedRows[0].Index;
                    }
                    DataTable dtTable = m_dtViewTable.Copy();
                    // Copy brings over the rows as well as the schema, so the rows are cleared to
                    // leave an empty table with the same six columns.
                    dtTable.Rows.Clear();

                    // Each contract gives nine rows; cells that are not used get empty strings.
                    this.AddViewRow(dtTable, "商品代码", info.m_szSymbol, "商品名称", info.m_szName, "", "");
                    this.AddViewRow(dtTable, "交易单位", info.m_iAgreeUnit.ToString(), "最大净持货数量", info.m_cCParameterQty.m_dbNetMaxQty.ToString(), "最大买持货数量", info.m_cCParameterQty.m_dbBuyMaxQty.ToString());
                    this.AddViewRow(dtTable, "单笔最大交易数量", info.m_cCParameterQty.m_dbMaxQty.ToString(), "单笔最小交易数量", info.m_cCParameterQty.m_dbMinQty.ToString(), "最大卖持货数量", info.m_cCParameterQty.m_dbSellMaxQty.ToString());

                    // If the charge-type code has no entry in the lookup, the raw number is shown
                    // instead; for example, an unlisted code 3 displays as "3".
                    string szChargeType = info.m_cCParameterCharge.m_iChargeType.ToString();
                    if (GlobalInfo.dir_ChargeType.ContainsKey(info.m_cCParameterCharge.m_iChargeType))
                    {
                        szChargeType = GlobalInfo.dir_ChargeType[info.m_cCParameterCharge.m_iChargeType];
                    }
                    this.AddViewRow(dtTable, "手续费类型", szChargeType, "订立手续费系数", info.m_cCParameterCharge.m_dbCharge_Open.ToString(), "调期手续费系数", info.m_cCParameterCharge.m_dbCharge_Close.ToString());

                    string szMarginType = info.m_cCParameterMargin.m_iMarginType.ToString();
                    if (GlobalInfo.dir_MarginType.ContainsKey(info.m_cCParameterMargin.m_iMarginType))
                    {
                        szMarginType = GlobalInfo.dir_MarginType[info.m_cCParameterMargin.m_iMarginType];
                    }
                    this.AddViewRow(dtTable, "履约金算法", szMarginType, "占用履约金系数", info.m_cCParameterMargin.m_dbMargin_Userd.ToString(), "冻结履约金系数", info.m_cCParameterMargin.m_dbMargin_Freezed.ToString());
                    // Each of the three tier rows pairs a holding margin coefficient with a
                    // days-remaining value; the first column is blank and the second carries the
                    // tier label.
                    this.AddViewRow(dtTable, "", "阶梯一", "维持履约金系数", info.m_cCParameterMargin.m_dbMargin_Hold_1.ToString(), "交收剩余天数", info.m_cCParameterMargin.m_iMargin_Hold_Days_1.ToString());
                    this.AddViewRow(dtTable, "", "阶梯二", "维持履约金系数", info.m_cCParameterMargin.m_dbMargin_Hold_2.ToString(), "交收剩余天数", info.m_cCParameterMargin.m_iMargin_Hold_Days_2.ToString());
                    this.AddViewRow(dtTable, "", "阶梯三", "维持履约金系数", info.m_cCParameterMargin.m_dbMargin_Hold_3.ToString(), "交收剩余天数", info.m_cCParameterMargin.m_iMargin_Hold_Days_3.ToString());

                    string szDeferredType = info.m_cCParameterDeferred.m_iDeferredType.ToString();
                    if (GlobalInfo.dir_DeferredType.ContainsKey(info.m_cCParameterDeferred.m_iDeferredType))
                    {
                        szDeferredType = GlobalInfo.dir_DeferredType[info.m_cCParameterDeferred.m_iDeferredType];
                    }
                    this.AddViewRow(dtTable, "调期费类型", szDeferredType, "买入调期费系数", info.m_cCParameterDeferred.m_dbDeferred_buy.ToString(), "卖出调期费系数", info.m_cCParameterDeferred.m_dbDeferred_sell.ToString());

                    view_main.DataSource = dtTable;
                    // The grid selects its first row by default after a rebind, so the selection
                    // is cleared before the old row is restored.
                    view_main.ClearSelection();
                    // A row is restored only if its index was above 0 and it still exists; if row
                    // 0 was selected before, no row is selected afterward.
                    if (selIndex > 0
                        && view_main.RowCount > selIndex)
                    {
                        view_main.Rows[selIndex].Selected = true;
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        /// <summary>
        /// Column names come from MyKeys and must match the table built in InitView; on an
        /// exception the row is skipped and the error logged.
        /// </summary>
        private void AddViewRow(DataTable dt, string name, string value,
            string name1, string value1, string name2, string value2)
        {
            try
            {
                DataRow dr = dt.NewRow();
                dr[MyKeys.Contract_view_name] = name;
                dr[MyKeys.Contract_view_value] = value;
                dr[MyKeys.Contract_view_name_1] = name1;
                dr[MyKeys.Contract_view_value_1] = value1;
                dr[MyKeys.Contract_view_name_2] = name2;
                dr[MyKeys.Contract_view_value_2] = value2;

                dt.Rows.Add(dr);
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        #region IFormSetting 成员

        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            // Double buffering on the form reduces flicker when it repaints.
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // DataGridView.DoubleBuffered is protected, so it is set through reflection; a null
            // result from GetProperty would throw here.
            view_main.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view_main, true, null);

            this.Icon = Program.g_Picture.GetIcon("fico_contract");

            this.SetGridViewStytle();
        }


        /// <summary>
        /// Colors come from the global grid skin and the font from local system settings, so these
        /// values override the ones set in the designer.
        /// </summary>
        private void SetGridViewStytle()
        {
            view_main.BackgroundColor = GlobalInfo.g_cDataGridViewSkin.m_cBackgroundColor;
            view_main.GridColor = GlobalInfo.g_cDataGridViewSkin.m_cGridColor;
            view_main.RowsDefaultCellStyle.BackColor = GlobalInfo.g_cDataGridViewSkin.m_cRowsDefaultBackColor;
            view_main.RowsDefaultCellStyle.SelectionBackColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsBackColor;
            view_main.RowsDefaultCellStyle.SelectionForeColor = GlobalInfo.g_cDataGridViewSkin.m_cSelectionRowsForeColor;

            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            view_main.RowsDefaultCellStyle.Font = GlobalInfo.g_oAccountLocalSystemInfo.m_fGridViewDefaultCellFont;

            // Overrides the designer's AutoSize header height so that headers do not resize.
            view_main.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            view_main.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            view_main.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            view_main.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        }

        // 消息的接收
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {

                // The message payload is carried in Annex; a failed cast is caught and logged, and
                // the message is dropped.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse dr = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // BeginInvoke needs a window handle, so messages that arrive before the handle
                // exists are dropped without being queued.
                if (this.IsHandleCreated)
                {
                    // Posts MsgResponse to the UI thread without waiting, so the receiving thread
                    // is never blocked by UI work.
                    this.BeginInvoke(dr, msg);
                }
            }
            catch (Exception err)
            {
                Program.g_HSLog.Write(err);
            }
        }

        // 消息的响应
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Messages are dispatched on MsgId; an id with no case falls to default and is
                // ignored.
                switch (msg.MsgId)
                {

                    default:
                        {
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }
        #endregion

        /// <summary>
        /// Reloads only for a valid index that differs from the one shown, so selecting the same
        /// contract again does nothing.
        /// </summary>
        private void cb_contract_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cb_contract.SelectedIndex >= 0
                    && cb_contract.SelectedIndex != m_iContractSelIndex)
                {
                    // The items are KeyValuePair entries because the combo is bound to a
                    // Dictionary through a BindingSource.
                    KeyValuePair<long, string> selected = (KeyValuePair<long, string>)cb_contract.SelectedItem;
                    // If GetLock returns null, InitViewData leaves the grid unchanged, yet the
                    // index below is still recorded as shown.
                    ContractInfo item = GlobalInfo.g_oContractList.GetLock(selected.Key);
                    this.InitViewData(item);
                    m_iContractSelIndex = cb_contract.SelectedIndex;
                }
            }
            catch (Exception r)
            {
                Program.g_HSLog.Write(r);
            }
        }

        private void view_main_MouseDown(object sender, MouseEventArgs e)
        {
            // Sets the grid cursor back to the arrow each time a mouse button is pressed over it.
            view_main.Cursor = Cursors.Arrow;
        }

    }
}
