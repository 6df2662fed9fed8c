/*
 * Exports a DataTable to disk in two ways; the file also holds a grid colour set and a locked
 * message list. SaveToExcel_EX writes a header and rows into a temp text file through Visual Basic
 * file number 1, then TextToExcel has Excel open that text and save it as the target workbook.
 * SaveToExcel_CSV writes comma-separated text straight to the target. Both keep only columns whose
 * names are keys of col, title them with col's values, write DBNull cells as empty text and strip
 * commas through FormatCell. SpecialMessageArrayList matches messages by a key formatted from
 * MsgId and Sender, and its *Lock methods serialize on SyncRoot.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Office.Interop.Excel;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;


 namespace MemberClient
{
    
    /// <summary>
    /// 文件自动导出EXCEL
    /// </summary>
    internal class HSSaveToExcel
    {
        /// <summary>
        /// Returns a new instance on every call; the class has no fields, so instances are
        /// interchangeable.
        /// </summary>
        public static HSSaveToExcel Instance()
        {
            return new HSSaveToExcel();
        }

       /// <summary>
       /// SaveToExcel_EX
       /// </summary>
       /// <param name="filepath"></param>
       /// <param name="sheetname"></param>
       /// <param name="dt"></param>
       /// <returns></returns>
        public bool SaveToExcel_EX(string filepath, string sheetname, System.Data.DataTable dt, Dictionary<string, string> col)
        {
            bool result = true;

            try
            {
                FileInfo fi = new FileInfo(filepath);
                // An existing target is deleted first; if that fails, the error is logged and
                // false is returned before anything is written.
                if (fi.Exists)
                {
                    try
                    {
                        fi.Delete();
                    }
                    catch (Exception ex)
                    {
                        Program.g_HSLog.Write(ex);
                        return false;
                    }
                    fi = new FileInfo(filepath);
                }

                // GetTempFileName creates an empty, uniquely named file; the tab-separated text
                // goes there, not to the target.
                string pFileName = System.IO.Path.GetTempFileName();

                // Opens the temp file for output as Visual Basic file number 1. Every PrintLine
                // below and the FileClose use that same number, so no other code may hold number 1
                // open during the export.
                FileSystem.FileOpen(1, pFileName, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
                string strLine = string.Empty;

                // Header line: one col value for each kept column, each followed by a tab (char
                // 9), in the table's column order.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (col.ContainsKey(dc.ColumnName))
                    {
                        strLine = strLine + col[dc.ColumnName] + (char)9;
                    }
                }

                FileSystem.PrintLine(1, strLine);

                int i = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    i = 0;
                    strLine = string.Empty;
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (col.ContainsKey(dc.ColumnName))
                        {
                            // DBNull cells become empty text; other values go through FormatCell.
                            strLine = strLine + ((Information.IsDBNull(dr[i])) ? string.Empty : FormatCell(dr[i])) + (char)9;
                        }

                            // i is dc's position in dt.Columns and indexes dr, so it advances for
                            // every column, kept or skipped. Moving it inside the if would shift
                            // cells into the wrong columns once any column is skipped.
                            i++;
                    }

                    FileSystem.PrintLine(1, strLine);
                }

                // The file has to be closed before Excel opens it in TextToExcel.
                FileSystem.FileClose(1);

                // Any exception from here on, including Excel interop errors, is caught below,
                // logged, and turns the result into false.
                TextToExcel(pFileName, filepath, sheetname);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Converts with Convert.ToString and removes every comma, so "1,234.50" becomes "1234.50"
        /// and comma-delimited readers do not split the cell.
        /// </summary>
        private string FormatCell(object cell)
        {
            string strCell = Convert.ToString(cell);
            return strCell.Replace(",", String.Empty);
        }

        /// <summary>
        /// 将一个自动生成的以TAB分割的TXT文本转化为EXCEL文件
        /// 文本文件第一行必须是对应字段
        /// </summary>
        /// <param name="pFileName">TXT文件全名</param>
        private void TextToExcel(string pFileName, string filepath, string sheetname)
        {
            // Keeps the current thread culture and switches to en-US for the Excel calls; the
            // method's last line restores the kept culture.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");

            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            // Opens the text as delimited with no text qualifier, starting at row 1. The ninth
            // argument, true, is the Comma flag of Workbooks.OpenText. The opened text becomes the
            // active workbook that the next lines read.
            xlApp.Workbooks.OpenText(pFileName, Missing.Value, 1, XlTextParsingType.xlDelimited, XlTextQualifier.xlTextQualifierNone, Missing.Value, Missing.Value, Missing.Value, true, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

            Microsoft.Office.Interop.Excel._Workbook xlBook = xlApp.ActiveWorkbook;
            Microsoft.Office.Interop.Excel._Worksheet xlSheet = (Microsoft.Office.Interop.Excel._Worksheet)xlBook.ActiveSheet;
            // The sheet takes the given name. Excel rejects names it does not allow, such as ones
            // longer than 31 characters, and that exception reaches the catch in SaveToExcel_EX.
            xlSheet.Name = sheetname;

            try
            {
                // Applies the Classic1 auto format from A1 to the last used row and column; a
                // failure is logged and the export continues without formatting.
                xlSheet.get_Range(xlSheet.Cells[1, 1], xlSheet.Cells[xlSheet.UsedRange.Rows.Count, xlSheet.UsedRange.Columns.Count]).AutoFormat(XlRangeAutoFormat.xlRangeAutoFormatClassic1, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                xlSheet.get_Range(xlSheet.Cells[1, 1], xlSheet.Cells[xlSheet.UsedRange.Rows.Count, xlSheet.UsedRange.Columns.Count]);
            }

            string tmpfilname = System.IO.Path.GetTempFileName();
            pFileName = tmpfilname.Replace("tmp", "xls");

            try
            {
                if (File.Exists(pFileName))
                {
                    File.Delete(pFileName);
                }
            }
            catch(Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            // Removes any file at the target path right before SaveAs writes it. A delete failure
            // here propagates to the catch in SaveToExcel_EX.
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }

            xlApp.ActiveWorkbook.SaveAs(filepath, 1, null, null, null, null, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null, null);
            // The workbooks are closed, each COM object is released and Excel is told to quit, in
            // that order. The collector then runs twice around WaitForPendingFinalizers, which
            // drops the runtime callable wrappers so the Excel process can end.
            xlApp.Workbooks.Close();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlSheet);
            xlSheet = null;
            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlBook);
            xlBook = null;
          
            xlApp.Quit();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
            xlApp = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Thread.CurrentThread.CurrentCulture = culture;
        }


        public bool SaveToExcel_CSV(string filepath, string sheetname, System.Data.DataTable dt, Dictionary<string, string> col)
        {

            bool result = true;

            try
            {

                // Delete failures are ignored here; the StreamWriter below opens with append set
                // to false, so it overwrites the file or throws if it cannot.
                if (File.Exists(filepath))
                {
                    try
                    {
                        File.Delete(filepath);
                    }
                    catch
                    {
                    }
                }

                // Encoding.Default is the platform's default encoding, not necessarily UTF-8, so
                // column titles and cell text are written in that encoding.
                using (StreamWriter sw = new StreamWriter(filepath, false, Encoding.Default))
                {
                    StringBuilder strCol = new StringBuilder();
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (col.ContainsKey(dc.ColumnName))
                        {
                            strCol.Append(col[dc.ColumnName]).Append(",");
                        }
                    }

                    // Each title is followed by a comma and TrimEnd drops the trailing ones, so
                    // the titles "Name" and "Qty" give "Name,Qty".
                    sw.WriteLine(strCol.ToString().TrimEnd(','));

                    foreach (DataRow dr in dt.Rows)
                    {
                        int i = 0;
                        StringBuilder strRow = new StringBuilder();

                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (col.ContainsKey(dc.ColumnName))
                            {
                                strRow.Append(Information.IsDBNull(dr[i]) ? string.Empty : FormatCell(dr[i])).Append(",");
                            }

                            // As in SaveToExcel_EX, i counts every column, so dr[i] stays the cell
                            // of dc even when columns are skipped.
                            i++;
                        } 

                        sw.WriteLine(strRow.ToString().TrimEnd(',')); 

                    } 

                    sw.Flush();

                    sw.Close();
                }



            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                result = false;
            }

            return result;
        }
    
    }

    /// <summary>
    /// DataGridView 皮肤
    /// </summary>
    public class DataGridViewSkin
    {
        //背景颜色，"皮肤"外围
        public System.Drawing.Color m_cBackgroundColor = System.Drawing.Color.White;
        //单双数行交替色1
        public System.Drawing.Color m_cAlternatingRowsBackColor = System.Drawing.Color.White;
        //单双数行交替色2
        public System.Drawing.Color m_cGridColor = System.Drawing.Color.Silver;
        //行默认背景色
        public System.Drawing.Color m_cRowsDefaultBackColor = System.Drawing.Color.White;
        //选中行时背景色
        public System.Drawing.Color m_cSelectionRowsBackColor = System.Drawing.Color.WhiteSmoke;
        //选中行时前景色
        public System.Drawing.Color m_cSelectionRowsForeColor = System.Drawing.Color.Black;
    }



    /// <summary>
    /// 消息列表，用于缓存服务端推送消息
    /// </summary>
    public class SpecialMessageArrayList : ArrayList
    {

        /// <summary>
        /// 消息队列列表右移操作
        /// 并返回左移出的消息结构，无数据返回null
        /// 线程安全操作
        /// </summary>
        /// <returns></returns>
        public HolyskyComm.library.HSMessageStruct Dequeue()
        {
            // Takes SyncRoot, the same lock the other *Lock methods use, then removes and returns
            // the element at index 0, or null when the list is empty.
            lock (SyncRoot)
            {
                HolyskyComm.library.HSMessageStruct msgst = null;

                // Any exception is swallowed, and the method returns whatever msgst holds at that
                // point.
                try
                {
                    if (Count > 0)
                    {
                        msgst = this[0] as HolyskyComm.library.HSMessageStruct;
                        Remove(msgst);
                    }
                }
                catch
                {
                }

                return msgst;

            }
        }

        /// <summary>
        /// 判断消息列表是否存在此通道编码的消息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainLock(string key)
        {
            bool flag = false;
            lock (SyncRoot)
            {
                for (int i = 0; i < Count; i++)
                {
                    HolyskyComm.library.HSMessageStruct obj =
                        this[i] as HolyskyComm.library.HSMessageStruct;

                    // Matches when the key formatted from the element's MsgId and Sender with
                    // GlobalInfo.g_MsgFormat_Post equals key; the loop stops at the first match.
                    if (string.Format(GlobalInfo.g_MsgFormat_Post, obj.MsgId, obj.Sender).Equals(key))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Same search without taking the lock; the caller must already hold SyncRoot, as AddLock
        /// does.
        /// </summary>
        private bool ContainNoLock(string key)
        {
            bool flag = false;
            for (int i = 0; i < this.Count; i++)
            {

                HolyskyComm.library.HSMessageStruct obj =
                    this[i] as HolyskyComm.library.HSMessageStruct;


                if (string.Format(GlobalInfo.g_MsgFormat_Post, obj.MsgId, obj.Sender).Equals(key))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 根据通道编码返回消息结构副本，不存在返回null
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public HolyskyComm.library.HSMessageStruct GetLock(string key)
        {
            HolyskyComm.library.HSMessageStruct message = null;
            lock (SyncRoot)
            {
                for (int i = 0; i < Count; i++)
                {
                    HolyskyComm.library.HSMessageStruct obj =
                        this[i] as HolyskyComm.library.HSMessageStruct;
                    if (string.Format(GlobalInfo.g_MsgFormat_Post, obj.MsgId, obj.Sender).Equals(key))
                    {
                        // Returns a Copy of the match, so the caller's changes do not reach the
                        // stored message.
                        message = obj.Copy();
                        break;
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// 根据通道编码移除消息
        /// </summary>
        /// <param name="key"></param>
        public void RemoveLock(string key)
        {
            lock (SyncRoot)
            {
                for (int i = 0; i < Count; i++)
                {
                    HolyskyComm.library.HSMessageStruct obj =
                        this[i] as HolyskyComm.library.HSMessageStruct;
                    if (string.Format(GlobalInfo.g_MsgFormat_Post, obj.MsgId, obj.Sender).Equals(key))
                    {
                        // Removes only the first match. The break right after RemoveAt means the
                        // element that shifted into index i is never read.
                        RemoveAt(i);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 添加消息队
        /// 线程安全操作
        /// </summary>
        /// <param name="obj"></param>
        public void AddLock(HolyskyComm.library.HSMessageStruct obj)
        {
            lock (SyncRoot)
            {
                // Compares obj.Sign with each stored message's MsgId/Sender key, so obj is added
                // only when no stored key equals its Sign. The check and the add run under one
                // lock, so two threads cannot both add the same key.
                if (!this.ContainNoLock(obj.Sign))
                {
                    Add(obj);
                }
            }
        }



        /// <summary>
        /// 清除全部
        /// 线程安全操作
        /// </summary>
        public void ClearLock()
        {
            lock (SyncRoot)
            {
                Clear();
            }
        }
    }
}
