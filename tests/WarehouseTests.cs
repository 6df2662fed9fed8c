/*
 * Drives the warehouse-receipt forms against the fixture server. The tests list receipts filtered
 * by contract, apply for delivery of ticked bars and then cancel the resulting bill, and check
 * that a short delivery password is refused. The constructor logs in and loads the warehouse list
 * and the contracts in the order the app does after login. It answers message boxes Yes, and the
 * box texts the tests check are read from m_listBoxes. Rows and Select work through each grid
 * row's bound DataRow, and FillApplication fills and submits the apply form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using HolyskyComm;
using HolyskyComm.library;
using HolyskyComm.message;
using MemberClient.Controls;
using Xunit;

namespace MemberClient.Tests
{
    /// <summary>
    /// 仓单管理 against the trading server stand-in, driven through the forms' own handlers.
    /// </summary>
    [Collection(TradeServerFixture.Collection)]
    public class WarehouseTests : FormDriver
    {
        public WarehouseTests(TradeServerFixture fixture) : base(fixture, "warehouse")
        {
            // Each message box is answered 是 (where asked).
            KeepBoxes(box => box.DialogResult = DialogResult.Yes);

            // As LoginForm: log in, then the warehouse list; as MainForm: the contracts.
            Login("100001", "123456");
            Ask((int)enumProtocol.enum_S2C_WareHouse, new Dictionary<string, object> { { MyKeys.LoginInfo_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid } });
            Ask((int)MsgNo.MsgNo_MdQry_Contract, new Dictionary<string, object> { { MyKeys.Contract_id, new System.Collections.ArrayList() } });
        }

        /// <summary>
        /// Works only on a grid bound to a DataView: each row's DataBoundItem is cast to
        /// DataRowView, so an unbound row throws.
        /// </summary>
        private static List<DataRow> Rows(DataGridView view)
        {
            return view.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
        }

        private static void Select(DataGridView view, Func<DataRow, bool> which)
        {
            // Selects the first matching row. First throws if nothing matches, which fails the
            // test at once.
            view.Rows.Cast<DataGridViewRow>().First(r => which(((DataRowView)r.DataBoundItem).Row)).Selected = true;
        }

        // Fills the application as the user does: receipts of the first contract and warehouse,
        // the first bars ticked, the pickup person, and the delivery password.
        private static void FillApplication(OutStorageApplyForm apply, int bars, string password)
        {
            TreeListView tree = Field<TreeListView>(apply, "tlv_warehousereceipt");
            // Only the first top-level item's children are ticked, so bars under a later contract
            // or warehouse group are never used. Asking for more bars than there are just ticks
            // them all.
            foreach (TreeListViewItem bar in tree.Items[0].Items.Take(bars))
                bar.Checked = true;
            Field<TextBox>(apply, "t__transactor").Text = "李四";
            Field<TextBox>(apply, "t_certcode").Text = "110101199001011234";
            Field<TextBox>(apply, "t_outstorage_pwd").Text = password;
            Field<Button>(apply, "b_submit").PerformClick();
        }

        // The receipt query lists the trader's receipts; choosing a contract and 查询 lists that
        // contract's receipts only.
        [Fact]
        public void Receipt_query_by_contract_lists_only_that_contracts_receipts()
        {
            WarehouseReceiptForm form = new WarehouseReceiptForm();
            form.Show();
            DataGridView view = Field<DataGridView>(form, "view_main");
            // The trader is expected to hold two receipts on the fixture server before filtering.
            Assert.True(Pump(() => view.Rows.Count == 2));

            ComboBox contract = Field<ComboBox>(form, "cbb_contract");
            // Given as a long because SelectedValue matches items with Equals, and a boxed int 2
            // does not equal a boxed long 2.
            contract.SelectedValue = 2L;
            Field<Button>(form, "b_search").PerformClick();
            Assert.True(Pump(() => view.Rows.Count == 1));
            DataRow row = Rows(view).Single();
            Assert.Equal("RP0002", row[MyKeys.WarehouseReceipt_res_rpcode]);
            Assert.Equal(2m, decimal.Parse(row[MyKeys.WarehouseReceipt_res_qty].ToString()));
            form.Close();
        }

        // 新增 applies for two ticked bars, which shows as a pending bill; 注销
        // (answered 是) moves it from the bill list to the cancelled list.
        [Fact]
        public void Applied_bars_show_as_pending_bill_then_cancelled()
        {
            WarehouseReceiptOutStorageForm bills = new WarehouseReceiptOutStorageForm();
            bills.Show();
            DataGridView view = Field<DataGridView>(bills, "view_main");
            Assert.True(Pump(() => !Field<Control>(bills, "ntLoadingCircle").Visible));
            // Bill codes listed before the application, so the new bill can be found as the one
            // code not in this list.
            List<string> before = Rows(view).Select(r => r[MyKeys.WarehouseReceiptDeliver_res_dlcode].ToString()).ToList();

            // b_new's click is expected not to return until the apply form closes. A UI-thread
            // timer therefore polls for that form during the click, fills it once its receipt tree
            // has items, and stops itself first so the form is filled only once.
            using (System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 })
            {
                driver.Tick += (s, e) =>
                {
                    OutStorageApplyForm apply = Application.OpenForms.OfType<OutStorageApplyForm>().FirstOrDefault();
                    if (apply != null && ((ListView)Field<TreeListView>(apply, "tlv_warehousereceipt")).Items.Count > 0)
                    {
                        driver.Stop();
                        FillApplication(apply, 2, "333333");
                    }
                };
                driver.Start();
                Field<Button>(bills, "b_new").PerformClick();
            }
            Assert.Contains(m_listBoxes, t => t.Contains("提交出库申请成功!"));

            // The new bill is the first row whose code was not listed before the application.
            Func<DataRow> bill = () => Rows(view).FirstOrDefault(r => !before.Contains(r[MyKeys.WarehouseReceiptDeliver_res_dlcode].ToString()));
            Assert.True(Pump(() => bill() != null), "no new bill");
            Assert.Equal("待提货", bill()[MyKeys.WarehouseReceiptDeliver_res_status_str]);
            // The bill's quantity must equal the two bars ticked.
            Assert.Equal(2m, decimal.Parse(bill()[MyKeys.WarehouseReceiptDeliver_res_qty].ToString()));
            string dlcode = bill()[MyKeys.WarehouseReceiptDeliver_res_dlcode].ToString();

            Select(view, r => r[MyKeys.WarehouseReceiptDeliver_res_dlcode].ToString() == dlcode);
            // Deleting asks for confirmation, which the constructor's callback answers Yes.
            Field<Button>(bills, "b_logout").PerformClick();
            // Waits until the bill leaves this list; on failure the captured box texts are joined
            // as the message.
            Assert.True(Pump(() => bill() == null), string.Join(" / ", m_listBoxes));
            Assert.Contains(m_listBoxes, t => t.Contains("提货单注销成功!"));
            bills.Close();

            WarehouseReceiptOutStorageCancleForm cancelled = new WarehouseReceiptOutStorageCancleForm();
            cancelled.Show();
            DataGridView cview = Field<DataGridView>(cancelled, "view_main");
            // The cancelled list loads on its own, so the pump waits for the bill's code to appear
            // there.
            Assert.True(Pump(() => Rows(cview).Any(r => r[MyKeys.WarehouseReceiptDeliver_res_dlcode].ToString() == dlcode)));
            Assert.Equal("提货单作废", Rows(cview).First(r => r[MyKeys.WarehouseReceiptDeliver_res_dlcode].ToString() == dlcode)[MyKeys.WarehouseReceiptDeliver_res_status_str]);
            cancelled.Close();
        }

        // A delivery password under 6 characters is refused by the form; nothing is sent.
        [Fact]
        public void A_short_delivery_password_is_refused()
        {
            OutStorageApplyForm apply = new OutStorageApplyForm();
            apply.Show();
            // Waits for the receipt tree to fill, because FillApplication ticks bars under its
            // first item.
            Assert.True(Pump(() => ((ListView)Field<TreeListView>(apply, "tlv_warehousereceipt")).Items.Count > 0));
            FillApplication(apply, 1, "123");
            Assert.True(Pump(() => m_listBoxes.Count > 0));
            // The form's own length check is expected to raise the first box, before any request
            // is sent.
            Assert.Contains("提货密码长度必须为6-16位", m_listBoxes[0]);
            Assert.True(Field<Button>(apply, "b_submit").Enabled);
            apply.Close();
        }
    }
}
