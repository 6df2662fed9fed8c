// Stand-in for Microsoft.Office.Interop.Excel (the Excel host program, which can't be had here): the members
// HSSaveToExcel names. Starting Excel fails as on a machine without Excel (class not registered); the
// program's export writes CSV.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlTextParsingType { xlDelimited = 1, xlFixedWidth = 2 }

    public enum XlTextQualifier { xlTextQualifierDoubleQuote = 1, xlTextQualifierNone = -4142, xlTextQualifierSingleQuote = 2 }

    public enum XlRangeAutoFormat { xlRangeAutoFormatClassic1 = 1 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    /// <summary>
    /// Excel 程序
    /// </summary>
    public interface Application
    {
        Workbooks Workbooks { get; }
        _Workbook ActiveWorkbook { get; }
        void Quit();
    }

    /// <summary>
    /// 启动 Excel:本机没有 Excel,构造即失败(与未安装 Excel 的机器相同)
    /// </summary>
    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            // Every construction throws the class-not-registered error, so no instance exists and
            // the null getters and empty Quit below are never reached; the real interop class
            // starts an Excel process through COM, and its Workbooks and Quit work on that
            // process.
            throw new COMException("Excel is not installed: class not registered", unchecked((int)0x80040154));
        }

        public Workbooks Workbooks { get { return null; } }
        public _Workbook ActiveWorkbook { get { return null; } }
        public void Quit() { }
    }

    public interface Workbooks
    {
        void OpenText(string Filename, object Origin, object StartRow, object DataType, XlTextQualifier TextQualifier,
            object ConsecutiveDelimiter, object Tab, object Semicolon, object Comma, object Space, object Other,
            object OtherChar, object FieldInfo, object TextVisualLayout, object DecimalSeparator,
            object ThousandsSeparator, object TrailingMinusNumbers, object Local);
        void Close();
    }

    public interface _Workbook
    {
        object ActiveSheet { get; }
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru,
            object TextCodepage, object TextVisualLayout, object Local);
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        Range UsedRange { get; }
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Range
    {
        object this[object RowIndex, object ColumnIndex] { get; }
        Range Rows { get; }
        Range Columns { get; }
        int Count { get; }
        object AutoFormat(XlRangeAutoFormat Format, object Number, object Font, object Alignment, object Border,
            object Pattern, object Width);
    }
}
