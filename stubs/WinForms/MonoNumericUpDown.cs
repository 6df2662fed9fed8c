// Shim for Mono's System.Windows.Forms (not a stand-in for a library): when the program sets a
// NumericUpDown's value or format and its text stays the same, Mono takes the user's next edit of the
// box for its own and never reads it into Value (leaving the box or reading Value keeps the old number);
// .NET reads the typed text. Marking a change of the text while the box has the focus as the user's
// edit gives the .NET behaviour; no-op on .NET.
using System.Reflection;

namespace System.Windows.Forms
{
    /// <summary>
    /// Mono 下数字框读取用户输入的文本
    /// </summary>
    public static class MonoNumericUpDown
    {
        /// <summary>
        /// 数字框获得焦点时的文本变化按用户输入处理,离开数字框或读取Value时取用
        /// </summary>
        /// <param name="box">数字框</param>
        public static void KeepEdits(NumericUpDown box)
        {
            PropertyInfo oUserEdit = typeof(UpDownBase).GetProperty("UserEdit", BindingFlags.Instance | BindingFlags.NonPublic);
            if (Type.GetType("Mono.Runtime") == null || oUserEdit == null)
            {
                return;
            }
            box.TextChanged += (s, e) =>
            {
                if (box.ContainsFocus)
                {
                    oUserEdit.SetValue(box, true, null);
                }
            };
        }
    }
}
