/*
 * Holds the client-side records for a trading member. It has a SyncRoot-guarded list of
 * ContractInfo entries keyed by m_lId, and parameter blocks for quantity limits, margin, charges,
 * deferred fees and order rights. It has the member fund snapshot, whose balances, risk label and
 * withdrawable amount are computed on each property read. It also has records for orders,
 * limit-order trades, trade-price edits, news, market status, price alerts and money in/out, plus
 * a grid selection event argument. Most record classes pair a field-by-field Equals, which needs a
 * non-null argument, with a Copy that assigns each field to a new instance; since those fields are
 * ints, longs, decimals or immutable strings, a copy shares no changeable state with its source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MemberClient
{
    // 数组链表  
    public class ContractArrayList : ArrayList
    {
        // 按 ContractInfo 类型枚举(供 foreach var 使用)
        public new IEnumerator<ContractInfo> GetEnumerator()
        {
            // Hides ArrayList.GetEnumerator with a typed iterator, so foreach over a variable
            // typed ContractArrayList yields ContractInfo, while a reference typed as ArrayList or
            // IEnumerable still gets the base enumerator. Each element goes through an explicit
            // cast: a null element comes out as null and an element of another type raises
            // InvalidCastException when reached. The loop does not take SyncRoot, and the base
            // ArrayList enumerator throws InvalidOperationException if the list is changed during
            // iteration.
            IEnumerator e = base.GetEnumerator();
            while (e.MoveNext())
            {
                yield return (ContractInfo)e.Current;
            }
        }

        // 线程安全包含
        public Boolean ContainLock(Int64 id)
        {
            // Linear scan under SyncRoot that stops at the first element whose m_lId equals id; an
            // empty list gives false.
            Boolean ret = false;

            lock (SyncRoot)
            {
                //比较每一个值,是否一样,如果有一个时,就返回true
                for (int i = 0; i < this.Count; i++)
                {
                    ContractInfo value = this[i] as ContractInfo;
                    if (value.m_lId == id)
                    {
                        ret = true;
                        break;
                    }
                }
            }

            return ret;
        }

        // 线程不安全包含
        private Boolean ContainNoLock(Int64 id)
        {
            // Same scan as ContainLock but without taking the lock, so the caller must already
            // hold SyncRoot; the only shown caller is AddLock, which does.
            Boolean ret = false;

            //比较每一个值,是否一样,如果有一个时,就返回true
            for (int i = 0; i < this.Count; i++)
            {
                ContractInfo value = this[i] as ContractInfo;
                if (value.m_lId == id)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        // 线程安全获取
        public ContractInfo GetLock(Int64 id)
        {
            // Returns a Copy() of the first entry with this id, or null when none has it, so the
            // caller can change the result without touching the stored element.
            ContractInfo ret = null;

            lock (SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    ContractInfo value = this[i] as ContractInfo;
                    if (value.m_lId == id)
                    {
                        ret = value.Copy();
                        break;
                    }
                }
            }

            return ret;
        }

        // 线程安全移除
        public void RemoveLock(Int64 id)
        {
            lock (SyncRoot)
            {
                // Removes only the first entry with this id and stops. Later duplicates stay, and
                // an absent id leaves the list unchanged. Stopping right after RemoveAt also keeps
                // the loop from reading indexes that have just shifted down by one.
                for (int i = 0; i < this.Count; i++)
                {
                    ContractInfo value = this[i] as ContractInfo;
                    if (value.m_lId == id)
                    {
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        // 线程安全添加
        public void AddLock(ContractInfo obj)
        {
            // Insert-or-replace keyed by m_lId, done inside one SyncRoot hold so the existence
            // check and the write cannot interleave with another Lock method. A new id stores the
            // passed instance itself. An existing id replaces the first match with obj.Copy(), so
            // only in that case is the stored entry detached from the caller's object.
            lock (SyncRoot)
            {
                // 首先
                if (this.ContainNoLock(obj.m_lId) == false)
                {
                    base.Add(obj);
                }
                else
                {
                    // Reached only when ContainNoLock found the id under the same lock. The null
                    // check passes over null entries and entries of another type, which the
                    // as-cast turns into null.
                    for (int i = 0; i < this.Count; i++)
                    {
                        ContractInfo value = this[i] as ContractInfo;
                        if (value != null)
                        {
                            if (value.m_lId == obj.m_lId)
                            {
                                this[i] = obj.Copy();
                                break;
                            }
                        }
                    }
                }
            }
            return;
        }

        // 清除
        public void ClearLock()
        {
            // Empties the list under SyncRoot so a clear cannot land in the middle of another Lock
            // method's scan.
            lock (SyncRoot)
            {
                this.Clear();
            }
            return;
        }

        // 拷贝
        public ContractArrayList CopyLock()
        {
            // Builds a detached snapshot. All elements are copied into a typed array, and each
            // non-null one is added as its own Copy(), inside a single SyncRoot hold so the
            // snapshot reflects one moment. The returned list has its own SyncRoot and its own
            // element objects, so later changes to either list do not show in the other.
            ContractArrayList retObj = new ContractArrayList();

            try
            {
                ContractInfo[] infoArray = null;

                lock (SyncRoot)
                {
                    // The array is sized to Count while holding the lock, because CopyTo needs a
                    // destination at least as long as the list. An element that cannot be stored
                    // in a ContractInfo array makes CopyTo throw before anything is added to
                    // retObj.
                    infoArray = new ContractInfo[this.Count];
                    // 转换为Object
                    this.CopyTo(infoArray);
                    for (int i = 0; i < infoArray.Length; i++)
                    {
                        ContractInfo objInfo = infoArray[i] as ContractInfo;
                        if (objInfo != null)
                        {
                            // 添加副本
                            retObj.Add(objInfo.Copy());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception is written to the program log and the list is returned as it
                // stands, which may be empty or partly filled; the caller sees no error.
                Program.g_HSLog.Write(ex);
            }

            return retObj;
        }

        // 获取下一个
        public ContractInfo GetNextLock(Int64 id)
        {
            // Returns a Copy() of the entry that follows the first entry with this id, or null
            // when the id is absent or has no later entry with another id. Example: ids [5, 7, 9]
            // with id 7 returns a copy of 9; id 9 or id 3 returns null; [5, 7, 7, 9] with id 7
            // also returns 9.
            ContractInfo ret = null;

            lock (SyncRoot)
            {
                Boolean bOK = false;
                for (int i = 0; i < this.Count; i++)
                {
                    ContractInfo value = this[i] as ContractInfo;
                    if (value.m_lId == id)
                    {
                        // Once the flag is set, every later entry with the same id hits continue
                        // again, so a run of duplicates is skipped, and the first entry with a
                        // different id is returned.
                        bOK = true;
                        continue;
                    }

                    // 返回出去
                    if (bOK)
                    {
                        ret = value.Copy();
                        break;
                    }
                }

            }

            return ret;
        }
    }

    // 点差档位
    public class CParameterQty
    {
        // 手数最小
        public decimal m_dbMinQty = new decimal(0.00);
        // 手数最大
        public decimal m_dbMaxQty = new decimal(0.00);
        // 最大买头寸量(多头敞口)
        public decimal m_dbBuyMaxQty = new decimal(0.00);
        // 最大卖头寸量(空头敞口)
        public decimal m_dbSellMaxQty = new decimal(0.00);
        // 多空总额(净头寸)
        public decimal m_dbNetMaxQty = new decimal(0.00);

        /// <summary>
        /// True only when all five limits match. decimal.Equals compares numeric value, so 1.0 and
        /// 1.00 count as equal. obj must not be null.
        /// </summary>
        public Boolean Equals(CParameterQty obj)
        {
            Boolean ret = false;

            if ((m_dbMinQty.Equals(obj.m_dbMinQty)) &&
                (m_dbMaxQty.Equals(obj.m_dbMaxQty)) &&
                (m_dbBuyMaxQty.Equals(obj.m_dbBuyMaxQty)) &&
                (m_dbSellMaxQty.Equals(obj.m_dbSellMaxQty)) &&
                (m_dbNetMaxQty.Equals(obj.m_dbNetMaxQty)))
            {
                ret = true;
            }

            return ret;
        }

        public CParameterQty Copy()
        {
            // decimal is a value type, so each assignment gives the copy its own value that later
            // edits to this instance do not reach.
            CParameterQty obj = new CParameterQty();
            obj.m_dbMinQty = m_dbMinQty;
            obj.m_dbMaxQty = m_dbMaxQty;
            obj.m_dbBuyMaxQty = m_dbBuyMaxQty;
            obj.m_dbSellMaxQty = m_dbSellMaxQty;
            obj.m_dbNetMaxQty = m_dbNetMaxQty;


            return obj;
        }
    }

    // 会员模式资金参数
    public class CParameterMargin
    {
        // 会员模式保证金类型
        public int m_iMarginType = 1;
        // 保证金（以使用）
        public decimal m_dbMargin_Userd = new decimal(0.00);
        // 冻结保证金
        public decimal m_dbMargin_Freezed = new decimal(0.00);
        // 持仓N天收取保证金(1)
        public decimal m_dbMargin_Hold_1 = new decimal(0.00);
        // 持仓天数(1)
        public int m_iMargin_Hold_Days_1;
        // 持仓N天收取保证金(2)
        public decimal m_dbMargin_Hold_2 = new decimal(0.00);
        // 持仓天数(2)
        public int m_iMargin_Hold_Days_2;
        // 持仓N天收取保证金(3)
        public decimal m_dbMargin_Hold_3 = new decimal(0.00);
        // 持仓天数(3)
        public int m_iMargin_Hold_Days_3;

        /// <summary>
        /// Compares nine fields: the margin type, used and frozen margin, and all three hold-day
        /// tiers with their margins. The tiers are compared by position, so the same tiers listed
        /// in another order do not match. obj must not be null.
        /// </summary>
        public Boolean Equals(CParameterMargin obj)
        {
            Boolean ret = false;

            if ((m_iMarginType.Equals(obj.m_iMarginType)) &&
                (m_dbMargin_Userd.Equals(obj.m_dbMargin_Userd)) &&
                (m_dbMargin_Freezed.Equals(obj.m_dbMargin_Freezed)) &&
                (m_dbMargin_Hold_1.Equals(obj.m_dbMargin_Hold_1)) &&
                (m_iMargin_Hold_Days_1.Equals(obj.m_iMargin_Hold_Days_1)) &&
                (m_dbMargin_Hold_2.Equals(obj.m_dbMargin_Hold_2)) &&
                (m_iMargin_Hold_Days_2.Equals(obj.m_iMargin_Hold_Days_2)) &&
                (m_dbMargin_Hold_3.Equals(obj.m_dbMargin_Hold_3)) &&
                (m_iMargin_Hold_Days_3.Equals(obj.m_iMargin_Hold_Days_3)))
            {
                ret = true;
            }

            return ret;
        }

        public CParameterMargin Copy()
        {
            // The new instance starts with m_iMarginType 1, but every field, including that one,
            // is then overwritten from this instance.
            CParameterMargin obj = new CParameterMargin();
            obj.m_iMarginType = m_iMarginType;
            obj.m_dbMargin_Userd = m_dbMargin_Userd;
            obj.m_dbMargin_Freezed = m_dbMargin_Freezed;
            obj.m_dbMargin_Hold_1 = m_dbMargin_Hold_1;
            obj.m_iMargin_Hold_Days_1 = m_iMargin_Hold_Days_1;
            obj.m_dbMargin_Hold_2 = m_dbMargin_Hold_2;
            obj.m_iMargin_Hold_Days_2 = m_iMargin_Hold_Days_2;
            obj.m_dbMargin_Hold_3 = m_dbMargin_Hold_3;
            obj.m_iMargin_Hold_Days_3 = m_iMargin_Hold_Days_3;

            return obj;
        }
    }

    // 会员模式费用参数
    public class CParameterCharge
    {
        // 会员模式交易费用类型
        public int m_iChargeType = 1;
        // 开仓收益费\交易费(金额\比率)
        public decimal m_dbCharge_Open = new decimal(0.00);
        // 平仓手续费\交易费(金额\比率)
        public decimal m_dbCharge_Close = new decimal(0.00);

        /// <summary>
        /// Charge type and the open and close charge values must all match; obj must not be null.
        /// </summary>
        public Boolean Equals(CParameterCharge obj)
        {
            Boolean ret = false;

            if ((m_iChargeType.Equals(obj.m_iChargeType)) &&
                (m_dbCharge_Open.Equals(obj.m_dbCharge_Open)) &&
                (m_dbCharge_Close.Equals(obj.m_dbCharge_Close)))
            {
                ret = true;
            }

            return ret;
        }

        public CParameterCharge Copy()
        {
            // Builds a new instance with the same type and open and close values.
            CParameterCharge obj = new CParameterCharge();
            obj.m_iChargeType = m_iChargeType;
            obj.m_dbCharge_Open = m_dbCharge_Open;
            obj.m_dbCharge_Close = m_dbCharge_Close;

            return obj;
        }
    }

    // 会员模式递延费参数
    public class CParameterDeferred
    {
        // 会员模式递延费类型
        public int m_iDeferredType = 1;
        // 买方递延费(金额\比率)
        public decimal m_dbDeferred_buy = new decimal(0.00);
        // 卖方递延费(金额\比率)
        public decimal m_dbDeferred_sell = new decimal(0.00);

        /// <summary>
        /// Deferred type and the buy and sell values must all match; obj must not be null.
        /// </summary>
        public Boolean Equals(CParameterDeferred obj)
        {
            Boolean ret = false;

            if ((m_iDeferredType.Equals(obj.m_iDeferredType)) &&
                (m_dbDeferred_buy.Equals(obj.m_dbDeferred_buy)) &&
                (m_dbDeferred_sell.Equals(obj.m_dbDeferred_sell)))
            {
                ret = true;
            }

            return ret;
        }

        public CParameterDeferred Copy()
        {
            // Builds a new instance with the same type and buy and sell values.
            CParameterDeferred obj = new CParameterDeferred();
            obj.m_iDeferredType = m_iDeferredType;
            obj.m_dbDeferred_buy = m_dbDeferred_buy;
            obj.m_dbDeferred_sell = m_dbDeferred_sell;

            return obj;
        }
    }

    // 会员下单交易权限
    public class CParameterRights
    {
        // 权限-看盘
        public int m_iRights_Show;
        // 权限-提交开仓订单买入权限
        public int m_iOpen_Order_Buy;
        // 权限-提交开仓订单卖出权限
        public int m_iOpen_Order_Sell;
        // 权限-开仓单撤除权限
        public int m_iOpen_Order_Cancle;
        // 权限-平仓订单买入权限
        public int m_iClose_Order_Buy;
        // 权限-平仓订单卖出权限
        public int m_iClose_Order_Sell;
        // 权限-平仓单撤除权限
        public int m_iClose_Order_Cancle;

        /// <summary>
        /// All seven rights values, plain ints compared by value, must match; obj must not be null.
        /// </summary>
        public Boolean Equals(CParameterRights obj)
        {
            Boolean ret = false;

            if ((m_iRights_Show.Equals(obj.m_iRights_Show)) &&
                (m_iOpen_Order_Buy.Equals(obj.m_iOpen_Order_Buy)) &&
                (m_iOpen_Order_Sell.Equals(obj.m_iOpen_Order_Sell)) &&
                (m_iOpen_Order_Cancle.Equals(obj.m_iOpen_Order_Cancle)) &&
                (m_iClose_Order_Buy.Equals(obj.m_iClose_Order_Buy)) &&
                (m_iClose_Order_Sell.Equals(obj.m_iClose_Order_Sell)) &&
                (m_iClose_Order_Cancle.Equals(obj.m_iClose_Order_Cancle)))
            {
                ret = true;
            }

            return ret;
        }

        public CParameterRights Copy()
        {
            // Builds a new instance with the same seven rights values.
            CParameterRights obj = new CParameterRights();
            obj.m_iRights_Show = m_iRights_Show;
            obj.m_iOpen_Order_Buy = m_iOpen_Order_Buy;
            obj.m_iOpen_Order_Sell = m_iOpen_Order_Sell;
            obj.m_iOpen_Order_Cancle = m_iOpen_Order_Cancle;
            obj.m_iClose_Order_Buy = m_iClose_Order_Buy;
            obj.m_iClose_Order_Sell = m_iClose_Order_Sell;
            obj.m_iClose_Order_Cancle = m_iClose_Order_Cancle;

            return obj;
        }
    }

    // 会员资金信息
    public class TraderFundInfo
    {
        // 会员UID
        public Int64 m_lUid = -1;
        // 交易商DID
        public Int64 m_lDid = -1;
        // 可用保证金
        public decimal m_dbFreeMargin = new decimal(0.00);
        // 已使用保证金
        public decimal m_dbUsedMargin = new decimal(0.00);
        // 冻结保证金(挂单占用)
        public decimal m_dbFreezeMargin = new decimal(0.00);
        // 已用交易费 内部被用订单服务费
        public decimal m_dbCharge = new decimal(0.00);
        // 冻结交易费 挂单冻结费用
        public decimal m_dbFreezeCharge = 0;
        // 平仓盈(亏)
        public decimal m_dbClosePL = new decimal(0.00);
        // 浮动盈亏(浮亏和浮盈)
        public decimal m_dbFloatPL = new decimal(0.00);
        // 上日平仓盈(亏)
        public decimal m_dbYesBalance = new decimal(0.00);
        // 本日平仓盈(亏)
        public decimal m_dbTodayBalance = new decimal(0.00);
        // 上日可用保证金
        public decimal m_dbYestodayFreeMargin = new decimal(0.00);
        // 入金总额.
        public decimal m_dbMoneyInTotal = new decimal(0.00);
        // 出金总额.
        public decimal m_dbMoneyOutTotal = new decimal(0.00);
        // 锁定金额=锁盈 原为0;现修改为 原为锁定金额。
        public decimal m_dbAtlock = new decimal(0.00);
        // 保证金状态,原为锁定金额
        public int m_iStatus = 0;
        // 实际盈亏
        public decimal m_dbActualPL = new decimal(0.00);
        // 递延费(浮动)
        public decimal m_dbDeferred = new decimal(0.00);
        // 透支额度
        public decimal m_dbCredit = new decimal(0.00);
        ////////////////////////////////////////////////////////////////////////////
        // 取当前余额，余额 = 实时可用保证金 + 已用保证金 + 冻结保证金 + 浮动盈亏 + 冻结交易费 ，准确余额会员质押合约的信用赋值
        public decimal CurBalance
        {
            // Adds the credit line to ActualBalance. Example: free 1000, used 200, frozen 50,
            // floating -30 and frozen charge 5 give ActualBalance 1225; with m_dbCredit 500,
            // CurBalance is 1725.
            get
            {
                return ActualBalance + this.m_dbCredit;
            }
        }

        // 取当前实时余额，注意：为了高效，不适用此字段作它途，此字段只供前台显示需要
        public decimal ActualBalance
        {
            // Summed again on every read; Risk reads it up to three times per call. m_dbCharge,
            // m_dbClosePL, m_dbDeferred and m_dbCredit are not part of this sum.
            get
            {
                // 实时余额 = 实时可用保证金 + 已使用保证金 + 冻结保证金 + 浮动盈亏 + 冻结交易费
                return this.m_dbFreeMargin + this.m_dbUsedMargin + this.m_dbFreezeMargin + this.m_dbFloatPL + this.m_dbFreezeCharge;
            }
        }
        /// <summary>
        /// Amount withheld by TodayCanOutMoney, which subtracts it from the withdrawable figure. It
        /// is also compared in Equals and carried by Copy.
        /// </summary>
        public decimal m_dbMnrnfd = new decimal(0.00);

        // 风险状态上限
        public decimal m_dbRiskStep_1 = new decimal(0.00);
        // 风险程度值2
        public decimal m_dbRiskStep_2 = new decimal(0.00);

        // 风险状态
        public string Risk
        {
            get
            {
                // Thresholds are checked against ActualBalance, so the credit line does not count.
                // A balance above m_dbRiskStep_1 gives 正常. Above m_dbRiskStep_2 and up to step 1
                // gives 受限, and step 2 or below gives 强平. Example: step 1 = 1000 and step 2 = 500;
                // a balance of 1200 gives 正常, 800 gives 受限, 500 gives 强平. With both steps at their
                // default 0, any positive balance is 正常 and zero or less is 强平.
                string szRet = "正常";
                if (this.ActualBalance > this.m_dbRiskStep_1)
                {
                    szRet = "正常";
                }
                else if ((this.ActualBalance <= this.m_dbRiskStep_1) && (this.ActualBalance > this.m_dbRiskStep_2))
                {
                    szRet = "受限";
                }
                else
                {
                    szRet = "强平";
                }

                return szRet;
            }
        }

        // 风险比
        public decimal RiskPercent
        {
            // Returns ActualBalance unchanged; no division or ratio is computed here.
            get
            {
                // 余额风险信息
                return ActualBalance;
            }
        }

        // 今天可出金金额
        public decimal TodayCanOutMoney
        {
            get
            {
                // Starts from the smaller of yesterday's free margin and today's free margin plus
                // floating P/L, or from 0 if either is not positive. It then withholds m_dbMnrnfd,
                // giving 0 when that is not smaller, so the result is never negative. Example:
                // yesterday 800, free 1000 and floating -100 give min(800, 900) = 800; m_dbMnrnfd
                // 300 leaves 500, while m_dbMnrnfd 900 gives 0. The credit line plays no part.
                decimal ret = new decimal(0.0);
                //可以自动出金金额-冻结金额和浮动盈亏之和，取两者中的最小值，如果小于0则可以自动出金金额为0

                if ((this.m_dbYestodayFreeMargin > 0) && (this.m_dbFreeMargin + m_dbFloatPL) > 0)
                {
                    ret = Math.Min(this.m_dbYestodayFreeMargin, this.m_dbFreeMargin + m_dbFloatPL);
                }
                else
                {
                    ret = 0;
                }

                // 要保留保证金
                if (ret > this.m_dbMnrnfd)
                {
                    ret -= this.m_dbMnrnfd;
                }
                else
                {
                    ret = 0;
                }
                return ret;
            }

        }

        // 可用资金=可用保证金 + 浮动盈亏 + (透支额度 )
        public decimal FreeMargin
        {
            get
            {
                // Unlike ActualBalance, this leaves out used and frozen margin and adds the credit
                // line. Example: free 1000, floating -100 and credit 500 give 1400.
                return this.m_dbFreeMargin + m_dbFloatPL + this.m_dbCredit;
            }
        }

        public Boolean Equals(TraderFundInfo obj)
        {
            Boolean ret = false;

            // Compares all 22 stored fields. The derived properties are computed only from these,
            // so two equal objects also report equal balances, risk state and withdrawable amount.
            // obj must not be null.
            if ((m_lUid == obj.m_lUid) &&
                (m_lDid == obj.m_lDid) &&
                (m_dbFreeMargin.Equals(obj.m_dbFreeMargin)) &&
                (m_dbUsedMargin.Equals(obj.m_dbUsedMargin)) &&
                (m_dbFreezeMargin.Equals(obj.m_dbFreezeMargin)) &&
                (m_dbCharge.Equals(obj.m_dbCharge)) &&
                (m_dbClosePL.Equals(obj.m_dbClosePL)) &&
                (m_dbFloatPL.Equals(obj.m_dbFloatPL)) &&
                (m_dbYesBalance.Equals(obj.m_dbYesBalance)) &&
                (m_dbTodayBalance.Equals(obj.m_dbTodayBalance)) &&
                (m_dbYestodayFreeMargin.Equals(obj.m_dbYestodayFreeMargin)) &&
                (m_dbMoneyInTotal.Equals(obj.m_dbMoneyInTotal)) &&
                (m_dbMoneyOutTotal.Equals(obj.m_dbMoneyOutTotal)) &&
                (m_dbFreezeCharge.Equals(obj.m_dbFreezeCharge)) &&
                (m_iStatus.Equals(obj.m_iStatus)) &&
                (m_dbActualPL.Equals(obj.m_dbActualPL)) &&
                (m_dbDeferred.Equals(obj.m_dbDeferred)) &&
                (m_dbCredit.Equals(obj.m_dbCredit)) &&
                (m_dbAtlock.Equals(obj.m_dbAtlock)) &&
                (m_dbMnrnfd.Equals(obj.m_dbMnrnfd)) &&
                (m_dbRiskStep_1.Equals(obj.m_dbRiskStep_1)) &&
                (m_dbRiskStep_2.Equals(obj.m_dbRiskStep_2)))
            {
                ret = true;
            }

            return ret;
        }

        public TraderFundInfo Copy()
        {
            // Copies the same 22 fields that Equals compares, so a fresh copy compares equal to
            // its source.
            TraderFundInfo obj = new TraderFundInfo();
            obj.m_lUid = m_lUid;
            obj.m_lDid = m_lDid;
            obj.m_dbFreeMargin = m_dbFreeMargin;
            obj.m_dbUsedMargin = m_dbUsedMargin;
            obj.m_dbFreezeMargin = m_dbFreezeMargin;
            obj.m_dbCharge = m_dbCharge;
            obj.m_dbClosePL = m_dbClosePL;
            obj.m_dbFloatPL = m_dbFloatPL;
            obj.m_dbYesBalance = m_dbYesBalance;
            obj.m_dbTodayBalance = m_dbTodayBalance;
            obj.m_dbYestodayFreeMargin = m_dbYestodayFreeMargin;
            obj.m_dbMoneyInTotal = m_dbMoneyInTotal;
            obj.m_dbMoneyOutTotal = m_dbMoneyOutTotal;
            obj.m_dbFreezeCharge = m_dbFreezeCharge;
            obj.m_iStatus = m_iStatus;
            obj.m_dbActualPL = m_dbActualPL;
            obj.m_dbDeferred = m_dbDeferred;
            obj.m_dbCredit = m_dbCredit;
            obj.m_dbAtlock = m_dbAtlock;
            obj.m_dbMnrnfd = m_dbMnrnfd;
            obj.m_dbRiskStep_1 = m_dbRiskStep_1;
            obj.m_dbRiskStep_2 = m_dbRiskStep_2;
            return obj;
        }
    }

    // 单个普通订单信息(前置发送过来)
    public class OrderInfo
    {
        // 交易商代码
        public Int64 m_lDId = -1;
        // 合约ID
        public Int64 m_lContractId = -1;
        // 持仓订单号
        public String m_strHoldOrderId = String.Empty;
        // 订单类型:	1、市价单; 2、限价单;3、止损止盈;并仓订单(暂不对外产生) ,4、并仓开仓订单,5并仓平仓订单,
        public int m_iServiceOrderType = 2;
        // 开平标志:	1、开仓 2、平仓;
        public int m_iOpenCloseFlag = 1;
        // 买卖标志:1、买入 2、卖出;
        public int m_iBuySellFlag = 1;
        // 操作委托价(市价),可选! 保留6位小数
        public decimal m_dbOrderPrice = new decimal(0.00);
        // 止损价,可选!保留6位小数
        public decimal m_dbSLPrice = new decimal(0.00);
        // 止盈价,可选!保留6位小数
        public decimal m_dbSPPrice = new decimal(0.00);
        // 委托手数(坏善挂单)
        public decimal m_dbQty = new decimal(0.00);
        // 委托时间
        public string m_szReqTime = String.Empty;
        // 点差
        public int m_iPointQty = 0;
        // 重新反手时用到 ，后台交易商修改成交价的时候用保证金不足的时候用到
        public decimal m_dbBackHandQty = 0;
        // 订单描述
        public string m_szDescriptInfo = String.Empty;

        /// <summary>
        /// 限价单能成单的必要喊盘操盘员
        /// </summary>
        public int m_LimiteTraderType;


        // 深拷贝
        public OrderInfo Copy()
        {
            // Copies all fifteen fields, including m_iServiceOrderType and m_LimiteTraderType. The
            // strings are immutable, so sharing them keeps copy and source independent. The class
            // has no Equals of its own, so comparing two instances falls back to object reference
            // equality.
            OrderInfo obj = new OrderInfo();
            obj.m_lDId = m_lDId;
            obj.m_lContractId = m_lContractId;
            obj.m_strHoldOrderId = m_strHoldOrderId;
            obj.m_iOpenCloseFlag = m_iOpenCloseFlag;
            obj.m_iBuySellFlag = m_iBuySellFlag;
            obj.m_dbOrderPrice = m_dbOrderPrice;
            obj.m_dbSLPrice = m_dbSLPrice;
            obj.m_dbSPPrice = m_dbSPPrice;
            obj.m_dbQty = m_dbQty;
            obj.m_szReqTime = m_szReqTime;
            obj.m_iPointQty = m_iPointQty;
            obj.m_dbBackHandQty = m_dbBackHandQty;
            obj.m_szDescriptInfo = m_szDescriptInfo;
            obj.m_iServiceOrderType = m_iServiceOrderType;
            obj.m_LimiteTraderType = this.m_LimiteTraderType;
            return obj;
        }
    }

    // 限价开仓订单成交单信息
    public class LimitOrderTradeInfo
    {
        // 交易商代码
        public Int64 m_lDid = -1;
        // 持仓订单订单号,这里是限价开仓订单号
        public String m_strOrderNumber = String.Empty;
        // 开仓成交单号,这里是限价开仓订单号
        public String m_strTradeNumber = String.Empty;
        // 成交价
        public decimal m_dbTradePrice = new decimal(0.00);
        // 成交时间
        public string m_szTradeTime = "";
        // 限价单开平标志
        public int m_iOpenCloseFlag = -1;
        // 限价单买卖标志
        public int m_iBuySellFlag = -1;
        // 手数
        public decimal m_dbQty = 0;

        public Boolean Equals(LimitOrderTradeInfo obj)
        {
            Boolean ret = false;

            // All eight fields must match. The order and trade numbers use ==, an ordinal value
            // comparison that tolerates null. The trade time uses instance Equals, which needs
            // this object's m_szTradeTime to be non-null, as its default is. obj must not be null.
            if ((m_lDid == obj.m_lDid) &&
                (m_strOrderNumber == obj.m_strOrderNumber) &&
                (m_strTradeNumber == obj.m_strTradeNumber) &&
                (m_dbTradePrice.Equals(obj.m_dbTradePrice)) &&
                (m_szTradeTime.Equals(obj.m_szTradeTime)) &&
                (m_iOpenCloseFlag == obj.m_iOpenCloseFlag) &&
                (m_iBuySellFlag == obj.m_iBuySellFlag) &&
                (m_dbQty == obj.m_dbQty)
                )
            {
                ret = true;
            }

            return ret;
        }

        // 深拷贝
        public LimitOrderTradeInfo Copy()
        {
            // Assigns all eight fields, so a fresh copy compares equal to its source.
            LimitOrderTradeInfo obj = new LimitOrderTradeInfo();
            obj.m_lDid = m_lDid;
            obj.m_strOrderNumber = m_strOrderNumber;
            obj.m_dbTradePrice = m_dbTradePrice;
            obj.m_szTradeTime = m_szTradeTime;
            obj.m_iOpenCloseFlag = m_iOpenCloseFlag;
            obj.m_iBuySellFlag = m_iBuySellFlag;
            obj.m_strTradeNumber = m_strTradeNumber;
            obj.m_dbQty = m_dbQty;

            return obj;
        }
    }

    // 修改成交价信息
    public class ZhanCangInfo
    {
        // 交易员
        public Int64 m_lDid = -1;
        // 时间
        public string m_szDealTime = "";
        // 信息 （如）手工修改JTXW14101700003成交价信息；原成交价：750.082002；修改成交价为：750.082024
        public string m_content = String.Empty;
        // 修改成交价或者原数据信息 1、手工修改JTXW14101700003成交价信息；原成交价：750.082002；修改成交价为：750.082024
        public int m_type = 0;


        public Boolean Equals(ZhanCangInfo obj)
        {
            Boolean ret = false;

            // All four fields must match; the strings use ==, comparing text by value. obj must
            // not be null.
            if ((m_lDid == obj.m_lDid) &&
                (m_szDealTime == obj.m_szDealTime) &&
                (m_content == obj.m_content) &&
                (m_type == obj.m_type)
                )
            {
                ret = true;
            }

            return ret;
        }

        // 深拷贝
        public ZhanCangInfo Copy()
        {
            // Assigns all four fields to a new instance.
            ZhanCangInfo obj = new ZhanCangInfo();
            obj.m_lDid = m_lDid;
            obj.m_szDealTime = m_szDealTime;
            obj.m_content = m_content;
            obj.m_type = m_type;

            return obj;
        }
    }

    // 消息公告通知信息
    public class NewsInfo
    {
        // 消息主题ID
        public Int64 m_lMsgId = -1;
        // 发送的UID
        public Int64 m_lSendUid = -1;
        // 发送的账号
        public string m_szSenderName = "";
        /// <summary>
        /// Sender account text, compared in Equals and carried by Copy next to m_szSenderName.
        /// </summary>
        public string m_szSenderAccount = "";
        // 通告接收人账户ID-1
        public Int64 m_lReceiverUid = -1;
        // 消息(公告)标题
        public string m_szTitle = String.Empty;
        // 消息(公告)内容
        public string m_szMsg = String.Empty;
        // 发布日期
        public string m_szTime = String.Empty;
        // 消息到期日期
        public string m_szValidDate = String.Empty;

        // 检测是否相等
        public Boolean Equals(NewsInfo obj)
        {
            // All nine fields must match. The string fields use instance Equals, so this object's
            // strings must be non-null, as their defaults are; obj must not be null.
            Boolean ret = false;
            if ((m_lMsgId == obj.m_lMsgId) &&
                (m_lSendUid == obj.m_lSendUid) &&
                (m_lReceiverUid == obj.m_lReceiverUid) &&
                (m_szSenderName.Equals(obj.m_szSenderName)) &&
                (m_szSenderAccount.Equals(obj.m_szSenderAccount))&&
                (m_szTitle.Equals(obj.m_szTitle)) &&
                (m_szMsg.Equals(obj.m_szMsg)) &&
                (m_szTime.Equals(obj.m_szTime)) &&
                (m_szValidDate.Equals(obj.m_szValidDate)))
            {
                ret = true;
            }
            return ret;
        }

        // 拷贝一个
        public NewsInfo Copy()
        {
            // Assigns all nine fields to a new instance.
            NewsInfo obj = new NewsInfo();
            obj.m_lMsgId = m_lMsgId;
            obj.m_lSendUid = m_lSendUid;
            obj.m_lReceiverUid = m_lReceiverUid;
            obj.m_szSenderName = m_szSenderName;
            obj.m_szSenderAccount = m_szSenderAccount;
            obj.m_szTitle = m_szTitle;
            obj.m_szMsg = m_szMsg;
            obj.m_szTime = m_szTime;
            obj.m_szValidDate = m_szValidDate;
            return obj;
        }
    }

    // 市场状态信息
    public class MarketStatusInfo
    {
        // 市场交易状态 0开盘 1收盘
        public int m_iStatus = -1;
        // 市场交易日期
        public string m_szTradeDate = "";

        // 检测是否相等
        public Boolean Equals(MarketStatusInfo obj)
        {
            // The default status -1 is neither of the values named on the field, so a fresh
            // instance does not equal one read as open or closed.
            Boolean ret = false;
            if ((m_iStatus == obj.m_iStatus) &&
                (m_szTradeDate == obj.m_szTradeDate))
            {
                ret = true;
            }
            return ret;
        }

        // 拷贝一个
        public MarketStatusInfo Copy()
        {
            // Assigns both fields to a new instance.
            MarketStatusInfo obj = new MarketStatusInfo();
            obj.m_iStatus = m_iStatus;
            obj.m_szTradeDate = m_szTradeDate;
            return obj;
        }
    }

    // 走势图时间分区对象
    public class MyPage
    {
        // 页码
        public int page;
        // 请求页数
        public int pecount = Int32.MaxValue;
        // 实际返回的行数
        public int tlcount;
    }

    // 走势图时间分区对象
    public class TimeChart
    {
        // 开始时间
        public string bntime;
        // 结束时间
        public string edtime;
        // 判断最后一个交易日的时间是否属于今天
        private bool ValidateIsToday()
        {
            // Combines today's date with edtime and keeps only its hour. It then compares that
            // hour with the current hour after shifting the clock by
            // GlobalInfo.g_dbServerTimeDelay seconds; minutes on both sides are ignored. edtime
            // must parse as a time of day, or DateTime.Parse throws FormatException.
            int edHour, nowHour;
            DateTime echt = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + edtime);
            edHour = echt.Hour;
            nowHour = DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).Hour;
            return nowHour >= edHour;
        }

        // 获取一个开始时间
        public DateTime GetBeginTime()
        {
            // When the shifted current hour has reached the end hour, the window starts today at
            // bntime; otherwise it started yesterday. Example with bntime 06:00 and edtime 04:00:
            // at 10:30 the begin is today 06:00, and at 02:00 it is yesterday 06:00. The date part
            // comes from the local clock without the delay.
            if (ValidateIsToday())
            {
                return DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + bntime);
            }
            else
            {
                return DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + bntime).AddDays(-1);
            }
        }

        // 获取一个结束时间
        public DateTime GetEndTime()
        {
            // Mirrors GetBeginTime: when the end hour has been reached, the window ends tomorrow
            // at edtime, otherwise today. Example with bntime 06:00 and edtime 04:00: at 10:30 the
            // end is tomorrow 04:00, giving a 22-hour window, and at 02:00 it is today 04:00.
            if (ValidateIsToday())
            {
                return DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + edtime).AddDays(1);
            }
            else
            {
                return DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + edtime);
            }
        }
    }

    // 定义行情预警基本信息
    public class WarnInfo
    {
        // 行情预警ID
        public string m_szID = string.Empty;
        // 行情预警类型
        public string m_szType = string.Empty;
        // 行情预警条件
        public string m_szCondition = string.Empty;
        // 行情预警方式
        public string m_szWay = string.Empty;
        // 行情预警有效时间
        public string m_szEffectiveTime = string.Empty;
        // 行情预警状态 1：未触发 2：已触发 3：已终止
        public string m_szStatus = 1.ToString();
        // 行情预警限制条件
        public string m_szLimitCondition = string.Empty;
        // 行情预警声音
        public string m_szSoundName = string.Empty;

        // 检测是否相等
        public Boolean Equals(WarnInfo obj)
        {
            // All eight strings must match through instance Equals, so this object's fields must
            // be non-null, as their defaults are; obj must not be null.
            Boolean ret = false;
            if ((m_szID.Equals(obj.m_szID)) &&
                (m_szType.Equals(obj.m_szType)) &&
                (m_szCondition.Equals(obj.m_szCondition)) &&
                (m_szWay.Equals(obj.m_szWay)) &&
                (m_szEffectiveTime.Equals(obj.m_szEffectiveTime)) &&
                (m_szStatus.Equals(obj.m_szStatus)) &&
                (m_szLimitCondition.Equals(obj.m_szLimitCondition)) &&
                (m_szSoundName.Equals(obj.m_szSoundName))
                )
            {
                ret = true;
            }
            return ret;
        }

        // 拷贝一个
        public WarnInfo Copy()
        {
            // Assigns all eight strings to a new instance, including the status, whose default is
            // the text "1".
            WarnInfo obj = new WarnInfo();
            obj.m_szID = this.m_szID;
            obj.m_szType = this.m_szType;
            obj.m_szCondition = this.m_szCondition;
            obj.m_szWay = this.m_szWay;
            obj.m_szEffectiveTime = this.m_szEffectiveTime;
            obj.m_szStatus = this.m_szStatus;
            obj.m_szLimitCondition = this.m_szLimitCondition;
            obj.m_szSoundName = this.m_szSoundName;
            return obj;
        }
    }

    // 定义我的客户信息
    public class MyCustomInfo
    {
        public string m_szMemberNumber = string.Empty;  //我的客户代码
        public string m_szMemberName = string.Empty;    //  我的客户名称
        public string m_szQuoteViewOrder = string.Empty;    // 定制排序的锁定产品列表
        // 从产品定制中读取
        public Dictionary<string, int> GetViewOrder(string order)
        {
            // Parses m_szQuoteViewOrder as '|'-separated name:number pairs. A piece that does not
            // split into exactly two parts on ':', or whose number is not an integer, is skipped.
            // Example: "A:1|B:2|C|D:x" gives {A: 1, B: 2}, and an empty string gives an empty
            // dictionary.
            Dictionary<string, int> retDict = new Dictionary<string, int>();
            string[] szArray = m_szQuoteViewOrder.Split('|');
            foreach (string str in szArray)
            {
                string[] szTemp = str.Split(':');
                if (szTemp.Length == 2)
                {
                    int i = 0;
                    if (Int32.TryParse(szTemp[1], out i))
                    {
                        // A name that appears twice with a valid number makes Dictionary.Add throw
                        // ArgumentException, ending the parse.
                        retDict.Add(szTemp[0], i);
                    }
                }
            }
            return retDict;
        }
    }

    // 出入金记录
    public class MoneyInoutInfo
    {
        // (标识交易商)
        public Int64 m_lDid = -1;
        // (标识交易类型) 0:入金 1: 出金
        public int m_iType = 1;
        // (入金或出金金额)
        public decimal m_dbAmount = new decimal(0.00);
        // (存取款时间)
        public string m_szDealTime = "";

        public Boolean Equals(MoneyInoutInfo obj)
        {
            Boolean ret = false;
            // All four fields must match; == on decimal compares value, and == on string compares
            // text. obj must not be null.
            if ((m_lDid == obj.m_lDid) &&
                (m_iType == obj.m_iType) &&
                (m_dbAmount == obj.m_dbAmount) &&
                (m_szDealTime == obj.m_szDealTime))
            {
                ret = true;
            }
            return ret;
        }

        public MoneyInoutInfo Copy()
        {
            // Every field, including the default m_iType of 1, is overwritten from this instance.
            MoneyInoutInfo obj = new MoneyInoutInfo();
            obj.m_lDid = m_lDid;
            obj.m_iType = m_iType;
            obj.m_dbAmount = m_dbAmount;
            obj.m_szDealTime = m_szDealTime;

            return obj;
        }
    }

    // 订单提交信息
    public class OrderSubmitInfo
    {
        // 编辑订单类型
        public enEditOrderType m_enEditOrderType;
        // (合约ID)
        public Int64 m_lContractId = -1;
        //(买卖类型:1.买2.卖)
        public int m_iBuyOrSellType = 2;
        // 订单呈交主会
        public decimal m_dbSumitPrice = new decimal(0.00);
        // 订单呈会数量
        public decimal m_dbSumitQty = new decimal(0.00);
        // 持仓订单号
        public String m_strHoldOrderNumber = String.Empty;
    }

    /// <summary>
    /// Event argument carrying a grid, a selection flag, and a row and column index. Each is
    /// exposed through a plain get/set property with no checks. A new instance holds a null grid,
    /// false and zeros until set.
    /// </summary>
    public class DataGridViewSelectArgs : EventArgs
    {
        private DataGridView m_dataGridView;
        private Boolean m_selected;
        private int m_rowIndex;
        private int m_columnindex;

        public DataGridView DataGridView
        {
            get { return m_dataGridView; }
            set { m_dataGridView = value; }
        }

        public Boolean Selected
        {
            get { return m_selected; }
            set { m_selected = value; }
        }

        public int RowIndex
        {
            get { return m_rowIndex; }
            set { m_rowIndex = value; }
        }

        public int Columnindex
        {
            get { return m_columnindex; }
            set { m_columnindex = value; }
        }
    }

}
