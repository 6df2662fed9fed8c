/*
 * Fetches one outbound delivery record from the message server by its id and shows it in a local
 * report embedded in the form. OnLoad connects the message client under an identity built from the
 * form's type string and window handle, then RefreshData sends request 13006 with the trader's id
 * and the delivery id. The reply arrives through MessageReceived, is passed to the UI thread with
 * BeginInvoke, and MsgResponse fills report parameters from the header dictionary. MsgResponse
 * then copies the two detail tables and a one-row total into lazily built DataTables bound to the
 * viewer. These tables are never cleared, so a second reply adds its rows after those of the
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HolyskyComm.message;
using HolyskyComm.library;
using Microsoft.Reporting.WinForms;

namespace MemberClient
{
    /// <summary>
    /// Needs no setup beyond the delivery id passed to the constructor; all data comes from the
    /// single asynchronous reply handled in MsgResponse.
    /// </summary>
    public class WarehouseReceiptOutStorageDetailForm : Form, IFormSetting, IMessageDeal
    {

        /// <summary>
        /// Builds the schema on first use, or again whenever the field is null or has no columns,
        /// so assigning a column-less table through the setter makes the next get replace it. The
        /// column names are the same MyKeys values InitBullionSum reads from the source rows, so
        /// source and target must share those names.
        /// </summary>
        private DataTable BullionSumTable
        {
            get
            {
                if (m_dtBullionSum != null && m_dtBullionSum.Columns.Count > 0)
                {
                    return m_dtBullionSum;
                }
                else
                {
                    m_dtBullionSum = new DataTable();
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand, typeof(string));
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_san, typeof(string));
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan, typeof(string));
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty, typeof(decimal));
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit, typeof(decimal));
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd, typeof(decimal));
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght, typeof(decimal));
                    m_dtBullionSum.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff, typeof(decimal));
                    return m_dtBullionSum;
                }

            }
            set
            {
                m_dtBullionSum = value;
            }
        }

        private DataTable m_dtBullionSum;


        /// <summary>
        /// Has the same column layout as BullionSumTable except that the first column holds the
        /// contract name instead of the brand; InitBullionSumTotal fills it from header values
        /// rather than from a table.
        /// </summary>
        private DataTable BullionSumTotalTable
        {
            get
            {
                if (m_dtBullionSumTotal != null && m_dtBullionSumTotal.Columns.Count > 0)
                {
                    return m_dtBullionSumTotal;
                }
                else
                {
                    m_dtBullionSumTotal = new DataTable();
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_ctname, typeof(string));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_san, typeof(string));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan, typeof(string));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght, typeof(decimal));
                    m_dtBullionSumTotal.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff, typeof(decimal));
                    return m_dtBullionSumTotal;
                }
            }
            set
            {
                m_dtBullionSumTotal = value;
            }
        }

        private DataTable m_dtBullionSumTotal;

        /// <summary>
        /// Columns added without a type default to string, so only the three weight and quality
        /// columns are decimal, and the index number written by InitBullion is stored as text.
        /// </summary>
        private DataTable BullionTable
        {
            get
            {
                if (m_dtBullion != null && m_dtBullion.Columns.Count > 0)
                {
                    return m_dtBullion;
                }
                else
                {
                    m_dtBullion = new DataTable();
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_rpid);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_bnid);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_bncode);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_san);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_dan);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_brand);
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_wghtsd, typeof(decimal));
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_wght, typeof(decimal));
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_qly, typeof(decimal));
                    m_dtBullion.Columns.Add(MyKeys.WarehouseReceiptDeliverDetail_res_bn_indexno);
                    return m_dtBullion;
                }
            }
            set
            {
                m_dtBullion = value;
            }
        }

        private DataTable m_dtBullion;


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 消息对象
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        /// <summary>
        /// Stays empty until OnLoad, because it includes the window handle; RefreshData sends it as
        /// the Sender so that the reply is routed back to this form's client.
        /// </summary>
        private string m_szIdentity = string.Empty;

        /// <summary>
        /// The delivery id is kept untyped and goes unchanged into the request dictionary in
        /// RefreshData.
        /// </summary>
        public WarehouseReceiptOutStorageDetailForm(object dlid)
        {
            InitializeComponent();

            m_dlid = dlid;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The identity below reads this.Handle, which already exists once OnLoad runs; the
            // client connects before RefreshData so that a receiver is in place when the reply
            // comes.
            SetLanguage();
            SetFormStyle();

            //消息初始化
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            RefreshData(m_dlid);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Disposing the client after the form closes stops further messages from reaching a
            // form that no longer has a window.
            if (m_oMessageClient != null) m_oMessageClient.Dispose();
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            // Double buffering with user painting cuts flicker while the report viewer redraws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
        }

        /// <summary>
        /// 消息处理
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            // Runs on the message client's thread. BeginInvoke queues MsgResponse on the UI thread
            // without waiting. If the handle is not created, the message is dropped. If the annex
            // is not an HSMessageStruct, msg is null and the NullReferenceException raised in
            // MsgResponse is caught and logged there.
            try
            {
                HSMessageStruct msg = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse delMsg = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(delMsg, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                // Only result-code replies to request 13006 are handled; any other message is
                // ignored without logging.
                if (msg.MsgId == 13006 && msg.MsgType == enHSMessageType.ResultCode)
                {
                    Dictionary<string, object> dictContent = msg.Content as Dictionary<string, object>;
                    // Required header keys are indexed directly, so a missing key throws; the
                    // catch logs it and the report is not refreshed. Optional keys (delivery time,
                    // transactor, certificate type and code) fall back to null or an empty string
                    // through ContainsKey.
                    Dictionary<string, object> dictHead = dictContent[MyKeys.WarehouseReceiptDeliverDetail_res_body_hd] as Dictionary<string, object>;

                    // DateTime.Parse uses the current culture, so the server's time text must be
                    // in a form that culture accepts; a parse failure ends handling through the
                    // catch.
                    DateTime applytime = DateTime.Parse(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_time].ToString());

                    DateTime? delvertime = null;
                    if (dictHead.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_dltime))
                    {
                        delvertime = DateTime.Parse(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_dltime].ToString());
                    }


                    // The report's data sources are registered inside InitReportParam before any
                    // rows exist; because they hold references to the tables, the rows added next
                    // appear when the report refreshes.
                    InitReportParam(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_drname].ToString(),
                                    dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_ctname].ToString(),
                                    dictHead.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_transactor) ? dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_transactor].ToString() : "",
                                    dictHead.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_certtype) ? dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_certtype].ToString() : "",
                                    dictHead.ContainsKey(MyKeys.WarehouseReceiptDeliverDetail_res_certcode) ? dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_certcode].ToString() : "",

                                    dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_dlcode].ToString(),
                                    dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_rpcodes].ToString(),
                                    dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_whname].ToString(),
                                    applytime,
                                    delvertime);

                    InitBullionSum(dictContent[MyKeys.WarehouseReceiptDeliverDetail_res_body_mr] as DataTable);
                    InitBullion(dictContent[MyKeys.WarehouseReceiptDeliverDetail_res_body_bn] as DataTable);

                    // TryParse leaves zero when the text is not a number, so a value such as "n/a"
                    // shows as 0 in the total row instead of stopping the report.
                    decimal qty = 0;
                    decimal.TryParse(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_qty].ToString(), out qty);

                    decimal wghtunit = 0;
                    decimal.TryParse(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_wghtunit].ToString(), out wghtunit);


                    decimal wghtsd = 0;
                    decimal.TryParse(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_wghtsd].ToString(), out wghtsd);

                    decimal wght = 0;
                    decimal.TryParse(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_wght].ToString(), out wght);

                    decimal diff = 0;
                    decimal.TryParse(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_diff].ToString(), out diff);

                    // The total row takes contract name, san and dan from the header rather than
                    // from the detail tables, so it shows the server's totals and is not summed
                    // here.
                    InitBullionSumTotal(dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_ctname].ToString(),
                                            dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_san].ToString(),
                                            dictHead[MyKeys.WarehouseReceiptDeliverDetail_res_dan].ToString(),
                                            qty, wghtunit, wghtsd, wght, diff);

                    // Refreshes only after all three tables are filled, so the report renders the
                    // complete data.
                    rv_view.RefreshReport();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        private void InitReportParam(string dealername, string contractname, string transactor, string certtype, string certcode
                                    , string dlcode, string rpcodes, string warehousename, DateTime applytime, DateTime? delivertime)
        {
            // The trade account comes from the global login info rather than the reply, so it
            // always shows the logged-in trader.
            ReportParameter tradeaccountParam = new ReportParameter("tradeaccount", GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount);
            ReportParameter dealernameParam = new ReportParameter("dealername", dealername);
            ReportParameter contractnameParam = new ReportParameter("contractname", contractname);
            ReportParameter transactorParam = new ReportParameter("transactor", transactor);


            // Dates are formatted as year, month and day followed by Chinese unit characters,
            // matching the text style the report displays.
            ReportParameter applytimeParam = new ReportParameter("applytime", applytime.ToString("yyyy年MM月dd日"));
            // With no delivery time, the date and time parameters become empty strings rather than
            // being left out, so every parameter the report declares still gets a value.
            ReportParameter deliverdateParam = new ReportParameter("deliverdate", delivertime == null ? "" : ((DateTime)delivertime).ToString("yyyy年MM月dd日"));
            ReportParameter delivertimeParam = new ReportParameter("delivertime", delivertime == null ? "" : ((DateTime)delivertime).ToString("HH:mm:ss"));
            // Convert.ToString on the bool gives "True" when no delivery time was sent and "False"
            // when one was.
            ReportParameter hasdeilvertimeParam = new ReportParameter("hasdeilvertime", Convert.ToString(delivertime == null));


            // A non-numeric or missing certificate type parses to 0 and shows as an empty string;
            // a positive id is looked up in the global certificate-type table, and a failed lookup
            // ends in MsgResponse's catch.
            int certtypeId = 0;
            int.TryParse(certtype, out certtypeId);

            ReportParameter certtypeParam = new ReportParameter("certtype", certtypeId > 0 ? GlobalInfo.dir_Certtype[certtypeId] : "");
            ReportParameter certcodeParam = new ReportParameter("certcode", certcode);
            ReportParameter dlcodeParam = new ReportParameter("dlcode", dlcode);
            ReportParameter rpcodesParam = new ReportParameter("rpcodes", rpcodes);
            ReportParameter warehousenameParam = new ReportParameter("warehousename", warehousename);

            // The viewer hides parameter prompts, so all values reach the report only through this
            // call, and each name must match a parameter in the report definition.
            rv_view.LocalReport.SetParameters(new ReportParameter[] { tradeaccountParam, dealernameParam, contractnameParam, transactorParam
                                                                        , certtypeParam, certcodeParam, dlcodeParam, rpcodesParam, warehousenameParam
                                                                        , applytimeParam, deliverdateParam, delivertimeParam, hasdeilvertimeParam});

            // Reading the property here creates the table with its schema if it does not yet
            // exist, so the data source is never bound to a null table.
            rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSum", BullionSumTable));


            rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullion", BullionTable));


            rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSumTotal", BullionSumTotalTable));

            rv_view.RefreshReport();
        }

        #region//初始化两个表 InitBullionSumTotal,InitBullionSum

        /// <summary>
        /// 品种及数量汇总表，只有一条记录
        /// </summary>
        private void InitBullionSumTotal(string ctname, string san, string dan, decimal qty, decimal wghtunit, decimal whgtsd, decimal wght, decimal diff)
        {
            try
            {
                // Adds exactly one row per reply, matching the summary above; repeated replies
                // would add further rows to the same table.
                DataRow dr = BullionSumTotalTable.NewRow();
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_ctname] = ctname;
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_san] = san;
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan] = dan;
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty] = qty;
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit] = wghtunit;
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd] = whgtsd;
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght] = wght;
                dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff] = diff;
                BullionSumTotalTable.Rows.Add(dr);

                rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSumTotal", BullionSumTotalTable));
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitBullionSum(DataTable dt)
        {
            try
            {
                // A null or empty source table leaves the target unchanged and skips the data
                // source registration below.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        DataRow dr = BullionSumTable.NewRow();
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_san] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_san];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan];
                        // Values are copied as objects and converted to each column's type as they
                        // are assigned; a value that cannot convert throws, the catch logs it, and
                        // rows already added stay in the table.
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_qty];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtunit];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wghtsd];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_wght];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff] = row[MyKeys.WarehouseReceiptDeliverDetail_res_mr_diff];
                        BullionSumTable.Rows.Add(dr);
                    }

                    rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullionSum", BullionSumTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void InitBullion(DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Gives rows a 1-based running number in arrival order: the first row gets 1,
                    // the third gets 3.
                    int index = 0;
                    foreach (DataRow row in dt.Rows)
                    {
                        DataRow dr = BullionTable.NewRow();
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_rpid] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_rpid];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bnid] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bnid];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bncode] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_bncode];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_san] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_san];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_dan] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_dan];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_brand] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_brand];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wghtsd] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wghtsd];
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wght] = row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_wght];
                        // Quality is parsed and scaled by 100, so 0.9995 becomes 99.95. A DBNull
                        // value turns into an empty string that decimal.Parse rejects, which stops
                        // the loop and leaves the earlier rows in place.
                        decimal bn_qly = decimal.Parse(row[MyKeys.WarehouseReceiptDeliverDetail_res_bn_qly].ToString());
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_qly] = bn_qly * 100;
                        dr[MyKeys.WarehouseReceiptDeliverDetail_res_bn_indexno] = ++index;
                        BullionTable.Rows.Add(dr);
                    }

                    rv_view.LocalReport.DataSources.Add(new ReportDataSource("OutStorageDetailDataSet_dtBullion", BullionTable));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion //初始化两个表


        private void RefreshData(object dlid)
        {
            try
            {
                // The reply is matched by message id alone, so the 13006 in the sign must stay
                // equal to the id MsgResponse checks.
                HSMessageStruct oMsg = new HSMessageStruct();
                oMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 13006, 1, GlobalInfo.g_iMsgQuantity);
                oMsg.Sender = m_szIdentity;
                oMsg.Receiver = Program.g_BizComm.ServiceIdentity;

                Dictionary<string, object> dict = new Dictionary<string, object>();
                // The request carries both the logged-in trader's id and the delivery id passed to
                // the constructor.
                dict.Add(MyKeys.WarehouseReceiptDeliverDetail_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                dict.Add(MyKeys.WarehouseReceiptDeliverDetail_req_dlid, dlid);
                oMsg.Content = dict;

                // Sending returns at once; the result comes later through Message_MessageReceived,
                // and a failure to send is only logged, leaving the report empty.
                m_oMessageClient.Notify(oMsg.Receiver, oMsg.oMessageDocument);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }


        /// <summary>
        /// Only designer components are disposed here; the message client is released in OnClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 窗体设计器生成的代码
        private Microsoft.Reporting.WinForms.ReportViewer rv_view;
        /// <summary>
        /// Set in the constructor and read once in OnLoad to build the request.
        /// </summary>
        private object m_dlid;

        /// <summary>
        /// Loads the report definition from an embedded resource and hides the viewer's refresh,
        /// back, find and parameter controls, so the user only views and cannot re-query or edit
        /// parameters.
        /// </summary>
        private void InitializeComponent()
        {
            this.rv_view = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // rv_view
            // 
            this.rv_view.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rv_view.LocalReport.ReportEmbeddedResource = "MemberClient.goods.OutStorageDetailReport.rdlc";
            this.rv_view.Location = new System.Drawing.Point(0, 0);
            this.rv_view.Name = "rv_view";
            this.rv_view.ShowBackButton = false;
            this.rv_view.ShowContextMenu = false;
            this.rv_view.ShowCredentialPrompts = false;
            this.rv_view.ShowDocumentMapButton = false;
            this.rv_view.ShowFindControls = false;
            this.rv_view.ShowParameterPrompts = false;
            this.rv_view.ShowRefreshButton = false;
            this.rv_view.ShowStopButton = false;
            this.rv_view.Size = new System.Drawing.Size(784, 457);
            this.rv_view.TabIndex = 1;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 457);
            this.Controls.Add(this.rv_view);
            this.Name = "WarehouseReceiptOutStorageDetailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "出库单详情";
            this.ResumeLayout(false);

        }
        #endregion//窗体设计器生成的代码

    }
}
