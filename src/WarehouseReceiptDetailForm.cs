/*
 * Shows the detail report for one warehouse receipt. On load the form connects its own message
 * client and sends a request with message id 13002 that carries the dealer id and the receipt id.
 * The reply arrives on the client's event and is passed to the UI thread. It then fills the report
 * parameters from the header values given to the constructor and copies the returned rows into a
 * lazily built table bound to the ReportViewer. Each step logs and swallows its own exceptions,
 * and the client is disposed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using HolyskyComm.library;
using System.Data;

namespace MemberClient
{
    public partial class WarehouseReceiptDetailForm :Form,IFormSetting,IMessageDeal
    {
        #region//variable
            /// <summary>
            /// Receipt id, sent unchanged as the request's receipt ids entry.
            /// </summary>
            object m_rpid;
            string m_rpcode;
            /// <summary>
            /// Written into the contract-name column of every report row, not taken from the reply.
            /// </summary>
            string m_contractname;
            /// <summary>
            /// Must be text DateTime.Parse accepts, because it becomes the report's date parameter.
            /// </summary>
            string m_rptime;
            string m_drcode;
            string m_drname;
            private System.Data.DataTable m_dtWarehouseReceiptDetail;
            /// <summary>
            /// Lazily built table that both the report data source and the row loader use.
            /// </summary>
            private System.Data.DataTable WarehouseReceiptDetailTable
            {
                get
                {
                    // A table that already has columns is reused, so rows added later land in the
                    // instance already bound to the report.
                    if (m_dtWarehouseReceiptDetail != null && m_dtWarehouseReceiptDetail.Columns.Count > 0)
                        return m_dtWarehouseReceiptDetail;
                    m_dtWarehouseReceiptDetail = new System.Data.DataTable();
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_ctname);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_bnid);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_bncode);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_dan);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_san);
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_brand);
                    // Both weight columns and the quality column are decimal; the other columns
                    // default to string.
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wghtsd, typeof(decimal));
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_wght, typeof(decimal));
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_qly, typeof(decimal));
                    m_dtWarehouseReceiptDetail.Columns.Add(MyKeys.WarehouseReceiptDetail_res_indexno);

                    return m_dtWarehouseReceiptDetail;
                }
                set
                {
                    m_dtWarehouseReceiptDetail = value;
                }
            }
            private HolyskyComm.message.HSMessageClient m_oMessageClient = new HolyskyComm.message.HSMessageClient();
            private string m_szIdentity = string.Empty;
        #endregion

            public WarehouseReceiptDetailForm(object rpid, string drcode, string drname, string rpcode,string contractname,string rptime)
        {
            InitializeComponent();

            m_rpid = rpid;

            m_rpcode = rpcode;
            m_contractname = contractname;
            m_rptime = rptime;

            m_drcode = drcode;
            m_drname = drname;
        }

        #region//override method
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                SetLanguage();
                SetFormStyle();
                // Reading Handle creates the window if needed. The identity must be set before
                // Connect and before RefreshData, which sends it as the sender.
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                // The handler is attached before connecting and sending, so it is already in place
                // when the reply comes.
                m_oMessageClient.MessageReceived += new EventHandler<HolyskyComm.message.MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HolyskyComm.message.HSMessageServer.ServerSite);
                RefreshData(m_rpid);
               
            }
            protected override void OnClosed(EventArgs e)
            {
                base.OnClosed(e);
                if (m_oMessageClient != null)
                    m_oMessageClient.Dispose();
            }
            
        #endregion

        #region//IFormSetting
            public void SetLanguage()
            {
               
            }
            public void SetFormStyle()
            {
                // Double buffering with user painting reduces flicker when the form redraws.
                SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
                this.Icon = Program.g_Picture.GetIcon("fico_fundsflow");
            } 
        #endregion

        #region//IMessageDeal
        /// <summary>
        /// Runs on the message client's thread, so the reply is posted to the UI thread with
        /// BeginInvoke. If the window handle does not exist, the message is dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, HolyskyComm.message.MessageEventArgs e)
        {
            try
            {
                // An annex that is not an HSMessageStruct becomes null; MsgResponse then throws on
                // it and logs the exception.
                HSMessageStruct oStruct = e.Message.Annex as HSMessageStruct;
                GlobalInfo.Del_MessageResponse Handle = new GlobalInfo.Del_MessageResponse(MsgResponse);
                if (this.IsHandleCreated)
                    this.BeginInvoke(Handle, new object[] { oStruct });
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        #endregion

        #region//method
        /// <summary>
        /// Handles only read responses with id 13002 and ignores other ids and types. The report
        /// parameters are set before the rows are loaded.
        /// </summary>
        public void MsgResponse(HolyskyComm.library.HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 13002:
                        if (msg.MsgType == enHSMessageType.ReadResponse)
                        {
                            System.Data.DataTable dt = msg.Content as System.Data.DataTable;
                            // If the receipt code is null, ToString throws; the exception is
                            // logged and no rows are loaded.
                            InitReportParam(m_drcode, m_drname, m_rpcode.ToString(), m_rptime);
                            InitWarehouseReceiptDetail(dt);
                            
                        }
                        break;
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }

        /// <summary>
        /// Sets the four header parameters, binds the detail table and redraws, even while the
        /// table is still empty.
        /// </summary>
        private void InitReportParam(string dealercode, string dealername, string rpcode, string rptime)
        {
            try
            {
                ReportParameter param1 = new ReportParameter("dealercode", dealercode);
                ReportParameter param2 = new ReportParameter("dealername", dealername);
                ReportParameter param3 = new ReportParameter("rpcode", rpcode);
                // Parsing uses the current culture. A time it cannot read throws, so neither the
                // parameters nor the data source are applied.
                DateTime a = DateTime.Parse(rptime.ToString());
                // Formats as a four-digit year, two-digit month and two-digit day, each followed
                // by its Chinese unit character.
                ReportParameter param4 = new ReportParameter("rptime", a.ToString("yyyy年MM月dd日"));
                rv_view.LocalReport.SetParameters(new ReportParameter[] { param1, param2, param3,param4});
                // The data source name has to match the dataset the embedded report expects.
                rv_view.LocalReport.DataSources.Add(new ReportDataSource("WarehouseReceiptDataSet_dtWarehouseReceipt", WarehouseReceiptDetailTable));
                rv_view.RefreshReport();
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }

        /// <summary>
        /// Null or empty input leaves the report unchanged.
        /// </summary>
        private void InitWarehouseReceiptDetail(System.Data.DataTable dt)
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow[] rows = dt.Select();
                    if (rows != null && rows.Length > 0)
                    {
                        // The row number is 1-based: the first row gets 1 and the third gets 3. It
                        // restarts at 1 on each call.
                        int indexno = 0;
                        foreach (DataRow row in rows)
                        {
                            DataRow newRow = WarehouseReceiptDetailTable.NewRow();
                            newRow[MyKeys.WarehouseReceiptDetail_res_ctname] = m_contractname;
                            newRow[MyKeys.WarehouseReceiptDetail_res_bnid] = row[MyKeys.WarehouseReceiptDetail_res_bnid];
                            newRow[MyKeys.WarehouseReceiptDetail_res_bncode] = row[MyKeys.WarehouseReceiptDetail_res_bncode];
                            newRow[MyKeys.WarehouseReceiptDetail_res_dan] = row[MyKeys.WarehouseReceiptDetail_res_dan];
                            newRow[MyKeys.WarehouseReceiptDetail_res_san] = row[MyKeys.WarehouseReceiptDetail_res_san];
                            newRow[MyKeys.WarehouseReceiptDetail_res_brand] = row[MyKeys.WarehouseReceiptDetail_res_brand];
                            newRow[MyKeys.WarehouseReceiptDetail_res_wghtsd] = row[MyKeys.WarehouseReceiptDetail_res_wghtsd];
                            newRow[MyKeys.WarehouseReceiptDetail_res_wght] = row[MyKeys.WarehouseReceiptDetail_res_wght];
                            newRow[MyKeys.WarehouseReceiptDetail_res_indexno] = ++indexno;
                            // Quality is scaled by 100, so 0.95 becomes 95. A database null or
                            // text that decimal.Parse rejects throws; the rows added so far stay
                            // in the table and the report is not refreshed.
                            decimal b = decimal.Parse(row[MyKeys.WarehouseReceiptDetail_res_qly].ToString());
                            newRow[MyKeys.WarehouseReceiptDetail_res_qly] = b * 100;
                            WarehouseReceiptDetailTable.Rows.Add(newRow);
                        }
                        // Rebinds the filled table and redraws so the added rows appear.
                        rv_view.LocalReport.DataSources.Add(new ReportDataSource("WarehouseReceiptDataSet_dtWarehouseReceipt", WarehouseReceiptDetailTable));
                        rv_view.RefreshReport();
                    }
                }
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }

        /// <summary>
        /// Sends the request and returns without waiting; the reply is handled by
        /// Message_MessageReceived and then by MsgResponse under id 13002.
        /// </summary>
        private void RefreshData(object rpid)
        {
            try
            {
                HSMessageStruct oMessage = new HSMessageStruct();
                // The sign is built from the shared message format with this request's id, a 1 and
                // the global message quantity.
                oMessage.Sign = string.Format(GlobalInfo.g_MsgFormat, 13002, 1, GlobalInfo.g_iMsgQuantity);
                oMessage.Sender = m_szIdentity;
                oMessage.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> content = new Dictionary<string, object>();
                // The dealer id comes from the logged-in trader's info and goes alongside the
                // receipt id.
                content.Add(MyKeys.WarehouseReceiptDetail_req_did,GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                content.Add(MyKeys.WarehouseReceiptDetail_req_rpids,rpid);
                oMessage.Content = content;
                m_oMessageClient.Notify(oMessage.Receiver, oMessage.oMessageDocument);
            }
            catch (Exception oe)
            {
                Program.g_HSLog.Write(oe);
            }
        }
        #endregion
    }
}
