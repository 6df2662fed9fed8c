using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using HolyskyComm.library;
using MemberClient.Controls;
using Xunit;

namespace MemberClient.Tests
{
    public class ControlsTests
    {
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        // The out-storage application lists receipts with their free bars; ticking a receipt
        // ticks its bars (Recursive), and the application submits the ticked bars' ids.
        [Fact]
        public void OutStorageApply_ticked_receipt_submits_its_bars()
        {
            var main = new DataTable();
            foreach (var c in new[] { MyKeys.WarehouseReceipt_res_rpid, MyKeys.WarehouseReceipt_req_rpcode, MyKeys.WarehouseReceipt_res_ctname, MyKeys.WarehouseReceipt_res_whname })
                main.Columns.Add(c);
            main.Rows.Add("1", "RP1", "Au", "WH");
            main.Rows.Add("2", "RP2", "Au", "WH");
            var sub = new DataTable();
            foreach (var c in new[] { MyKeys.WarehouseReceiptDetail_res_rpid, MyKeys.WarehouseReceiptDetail_res_bnid, MyKeys.WarehouseReceiptDetail_res_bncode })
                sub.Columns.Add(c);
            sub.Columns.Add(MyKeys.WarehouseReceiptDetail_res_status, typeof(int));
            sub.Rows.Add("1", "11", "B11", 1);
            sub.Rows.Add("1", "12", "B12", 1);
            sub.Rows.Add("1", "13", "B13", 2);   // not free: not listed
            sub.Rows.Add("2", "21", "B21", 1);

            using (var form = new OutStorageApplyForm())
            {
                Set(form, "m_dtDataTable_Main", main);
                Set(form, "m_dtDataTable_Sub", sub);
                Call(form, "InitTreeListViewData");
                var tlv = (TreeListView)form.GetType().GetField("tlv_warehousereceipt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(5, ((ListView)tlv).Items.Count);   // two receipts and their three free bars

                tlv.Items[0].Checked = true;

                Assert.Equal(3, tlv.CheckedItems.Length);      // the receipt and its two bars
                Assert.Equal(new List<string> { "11", "12" }, (List<string>)Call(form, "Getbnids"));

                // Another contract without receipts: the old ones can no longer be ticked and sent.
                Set(form, "m_dtDataTable_Main", main.Clone());
                Call(form, "InitTreeListViewData");
                Assert.Empty(((ListView)tlv).Items);
            }
        }

        // The selected-contract panel shows the contract it is switched to, with the program's
        // latest quote, and then takes only that contract's quote pushes; embedded in a chart
        // (not docked), it ignores the quote list's contract clicks (post 21).
        [Fact]
        public void ChartContractForm_switch_follows_one_contract()
        {
            GlobalInfo.g_oQuoteList.AddLock(new Quote { id = 902, n = 10m });
            using (var form = new ChartContractForm())
            {
                form.SwitchChartContractInfo(new ContractInfo { m_lId = 902, m_szName = "B" });
                Assert.Equal(10m, form.ContractInfo.QuoteInfo.n);

                form.MsgResponse(new HSMessageStruct { Sign = "1|7", Content = new Quote { id = 901, n = 5m } });
                form.MsgResponse(new HSMessageStruct { Sign = "21|7", Content = new ContractInfo { m_lId = 901 } });
                Assert.Equal(902, form.ContractInfo.m_lId);
                Assert.Equal(10m, form.ContractInfo.QuoteInfo.n);

                form.MsgResponse(new HSMessageStruct { Sign = "1|7", Content = new Quote { id = 902, n = 11m } });
                Assert.Equal(11m, form.ContractInfo.QuoteInfo.n);
            }
        }
    }
}
