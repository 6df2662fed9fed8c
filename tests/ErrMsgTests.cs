using Xunit;

namespace MemberClient.Tests
{
    public class ErrMsgTests
    {
        // N2: a failed request reaches the screen as ErrMsg; the dialogs show its text with the code.
        [Fact]
        public void FormatErrMessage_shows_text_and_code()
        {
            var err = new ErrMsg { ErrCode = -3, ErrMessage = "网络超时!" };
            Assert.Equal("网络超时! [-3]", err.FormatErrMessage);
        }
    }
}
