namespace MemberClient
{
    /// <summary>
    /// 正则验证
    /// </summary>
    public class MyRegex
    {
        public MyRegex()
        { }

        /// <summary>
        /// 昵称，由数字，大小写字母，汉字及-_组成，不能以-_开头，长度为2-30
        /// </summary>
        public static string Regex_string_1 = @"^[\u4e00-\u9fa5a-zA-Z0-9_]\w{0,30}$";

        /// <summary>
        /// 对象名称,非中文字母开头,数字下划线组成3-20位
        /// </summary>
        public static string Regex_string_2 = @"^[a-zA-Z0-9_]\w{2,19}$";
        /// <summary>
        /// 密码,非中文字母开头,数字下划线组成6-20位
        /// </summary>
        public static string Regex_string_3 = @"^[a-zA-Z0-9_]\w{5,20}$";


        /// <summary>
        /// 数字
        /// </summary>
        public static string Regex_number = @"^[0-9]*$";
        /// <summary>
        /// 邮箱
        /// </summary>
        public static string Regex_email = @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
        /// <summary>
        /// 联系电话
        /// </summary>
        public static string Regex_telephone = @"^(\(\d{3,4}-\)|\d{3,4})?\d{7,8}$";
        /// <summary>
        /// 手机号码
        /// </summary>
        public static string Regex_mobile = @"^(86)*0*1\d{10}$";
        /// <summary>
        /// 身份证
        /// </summary>
        public static string Regex_peoplecard = @"^(\d{15}|\d{18})$";
        /// <summary>
        /// 邮政编码
        /// </summary>
        public static string Regex_zipcode = @"^[1-9]\d{5}(?!\d)$";

        /// <summary>
        /// 非负整数
        /// </summary>
        public static string Regex_Decimal_4 = @"^(0|[1-9]\d*)$|^(0|[1-9]\d*)\.(\d{0})$";
        /// <summary>
        /// 非负浮点数
        /// </summary>
        public static string Regex_Decimal = @"^(0|[1-9]\d*)$|^(0|[1-9]\d*)\.(\d*?)$";
    }
}
